/*
 * The menu: a tab or menu item "#Name" shows the page Name below the menu; a custom page
 * "#UserDefined<file>" shows Pages/Custom/<file>. The menu button opens the drop-down list and the
 * refresh button shows the current page again.
 */
var Menu = {
    // The forms each built-in page has.
    parts: { Home: 'css html', PollerOverview: 'html js', Alarm: 'html js', Login: 'css html js' },
    current: 'Home',

    show: function (name) {
        StatusUpdater.stop();
        Utils.showError(null);
        document.getElementById('DropDownMenu').style.display = 'none';
        if (name === 'Refresh') {
            name = Menu.current;
        }
        Menu.current = name;
        if (name.indexOf('UserDefined') === 0) {
            WebPageRequest.loadUrl('/Pages/Custom/' + encodeURIComponent(name.substring('UserDefined'.length)), 'Content');
        } else if (Menu.parts[name]) {
            WebPageRequest.loadPage(name, 'Content', Menu.parts[name]);
        }
        var tabs = document.getElementById('MenuTabs').getElementsByTagName('a');
        for (var i = 0; i < tabs.length; i++) {
            tabs[i].parentNode.className = tabs[i].getAttribute('href') === '#' + name ? 'ui-tabs-active' : '';
        }
    }
};

(function () {
    document.getElementById('Menu').onclick = function (event) {
        var element = event.target;
        if (element.id === 'DropDownButton') {
            var list = document.getElementById('DropDownMenu');
            list.style.display = list.style.display === 'none' ? 'block' : 'none';
            return false;
        }
        while (element && element.tagName !== 'A') element = element.parentNode;
        var target = element ? element.getAttribute('href') || '' : '';
        if (target.charAt(0) !== '#') return true;
        Menu.show(target.substring(1));
        return false;
    };
    Menu.show('Home');
})();
