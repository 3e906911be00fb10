/*
 * Stands in for the jQuery UI 1.10.4 library at /Pages/jquery-ui. The menu's tabs are switched by
 * the Menu page's own script; the pages call nothing of jQuery UI.
 */
