/*
 * Stands in for the jQuery 1.11.0 library at /Pages/jquery. The web server's own pages use plain
 * DOM scripts (Utils, RequestBase, WebPageRequest ...) and call nothing of jQuery.
 */
