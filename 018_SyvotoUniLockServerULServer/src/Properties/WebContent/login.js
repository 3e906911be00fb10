/* The login page: the login form (Pages/LoginForm) to log in as another user, and the logout button. */
(function () {
    document.getElementById('LoggedInAs').textContent = CredentialsHandler.get('Fullname') || '';
    document.getElementById('LogoutButton').onclick = function () {
        LoginHandler.logout();
    };
    WebPageRequest.get('/Pages/LoginForm?type=html', function (text) {
        var place = document.getElementById('LoginFormPlace');
        if (!place || text === null) return;
        place.innerHTML = text;
        LoginHandler.bind(place.getElementsByTagName('form')[0]);
    });
})();
