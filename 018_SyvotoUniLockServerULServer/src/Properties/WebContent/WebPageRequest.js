/*
 * Loads the web server's pages into the shell, with the login's credentials: a page's style sheet,
 * HTML and script are the ?type=css, ?type=html and ?type=js forms of its address under /Pages/.
 * The HTML goes into the container, the script runs after it. A page that comes back as the login
 * redirect (the server's answer without access) shows the login instead.
 */
var WebPageRequest = {
    isLoginRedirect: function (text) {
        return (text || '').indexOf('id="RedirectToLoginPage"') >= 0;
    },

    get: function (url, onDone) {
        WebRequestPool.add('GET', url, null, function (xhr) {
            if (WebPageRequest.isLoginRedirect(xhr.responseText)) {
                LoginHandler.showLogin();
                return;
            }
            onDone(xhr.status < 400 ? xhr.responseText : null);
        });
    },

    // parts: the forms the page has, e.g. 'css html js'.
    loadPage: function (name, containerId, parts) {
        var address = '/Pages/' + name + '?type=';
        var steps = [];
        if (parts.indexOf('css') >= 0) steps.push(function (next) {
            WebPageRequest.get(address + 'css', function (text) { WebPageRequest.addStyle(name, text); next(); });
        });
        if (parts.indexOf('html') >= 0) steps.push(function (next) {
            WebPageRequest.get(address + 'html', function (text) { WebPageRequest.setHtml(containerId, text); next(); });
        });
        if (parts.indexOf('js') >= 0) steps.push(function (next) {
            WebPageRequest.get(address + 'js', function (text) { WebPageRequest.runScript(text); next(); });
        });
        this.run(steps);
    },

    // A page given by its whole address (the custom pages).
    loadUrl: function (url, containerId) {
        this.get(url, function (text) { WebPageRequest.setHtml(containerId, text); });
    },

    run: function (steps) {
        if (steps.length === 0) return;
        steps.shift()(function () { WebPageRequest.run(steps); });
    },

    addStyle: function (name, text) {
        if (text === null) return;
        var style = document.getElementById('Style' + name);
        if (!style) {
            style = document.createElement('style');
            style.id = 'Style' + name;
            document.getElementsByTagName('head')[0].appendChild(style);
        }
        style.textContent = text;
    },

    setHtml: function (containerId, text) {
        var container = document.getElementById(containerId);
        if (container) container.innerHTML = text === null ? '<p>Siden kunne ikke hentes.</p>' : text;
    },

    runScript: function (text) {
        if (!text) return;
        var script = document.createElement('script');
        script.text = text;
        document.body.appendChild(script);
        document.body.removeChild(script);
    }
};
