/* The main page: the menu at the top (it shows the home page first), the chosen page below it, and the login's state. */
(function () {
    var page = document.getElementById('Page');
    page.innerHTML = '<div id="Menu"></div><div id="ErrorMessage" style="display:none"></div><div id="Content"></div>';
    WebPageRequest.loadPage('Menu', 'Menu', 'css html js');
    UpdateStatusController.start();
})();
