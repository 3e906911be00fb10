/* Sent in place of a page's script when the request had no access: shows the login. */
if (window.LoginHandler) {
    LoginHandler.showLogin();
}
