/* The main page: the menu at the top, the chosen page below it (the home page first), and the login's state. */
(function () {
    var page = document.getElementById('Page');
    page.innerHTML = '<div id="Menu"></div><div id="ErrorMessage" style="display:none"></div><div id="Content"></div>';
    WebPageRequest.loadPage('Menu', 'Menu', 'css html js');
    WebPageRequest.loadPage('Home', 'Content', 'css html');
    UpdateStatusController.start();
})();
