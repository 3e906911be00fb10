/*
 * The login on the pages. The shell holds the login (element "Login" with the form "LoginForm":
 * fields "Username" and "Password", message "LoginMessage") and the page (element "Page" with
 * "Menu" and "Content"). A successful login starts the main page; LoginHandler.logout ends the
 * session and shows the login again.
 */
var LoginHandler = {
    // The shell's start: the main page when this tab has a login, else the login.
    resume: function () {
        if (CredentialsHandler.isLoggedIn()) {
            LoginHandler.start();
        } else {
            LoginHandler.showLogin();
        }
    },

    bind: function (form) {
        if (!form || form.getAttribute('data-bound')) return;
        form.setAttribute('data-bound', 'true');
        form.onsubmit = function () {
            LoginHandler.submit(form);
            return false;
        };
    },

    submit: function (form) {
        var message = form.querySelector('.LoginMessage');
        if (message) message.textContent = '';
        LoginRequest.login(form.elements['Username'].value, form.elements['Password'].value, function (ok, error) {
            form.elements['Password'].value = '';
            if (ok) {
                LoginHandler.start();
            } else if (message) {
                message.textContent = error;
            }
        });
    },

    showLogin: function () {
        StatusUpdater.stop();
        UpdateStatusController.stop();
        LoginHandler.show('Login', true);
        LoginHandler.show('Page', false);
        var form = document.getElementById('LoginForm');
        LoginHandler.bind(form);
        if (form) form.elements['Username'].focus();
    },

    start: function () {
        LoginHandler.show('Login', false);
        LoginHandler.show('Page', true);
        WebPageRequest.loadPage('MainPage', 'Page', 'css js');
    },

    logout: function () {
        LoginRequest.logout(function () {
            LoginHandler.showLogin();
        });
    },

    show: function (id, visible) {
        var element = document.getElementById(id);
        if (element) element.style.display = visible ? 'block' : 'none';
    }
};
