/*
 * Follows the login's state: asks for the session status (GET Pages/Session/Status) once a minute,
 * shows the user's name in the element "UserName", and shows the login when the server no longer
 * accepts this tab's credentials.
 */
var UpdateStatusController = {
    interval: 60000,
    timer: null,

    start: function () {
        this.stop();
        this.check();
        this.timer = window.setInterval(function () { UpdateStatusController.check(); }, this.interval);
    },

    stop: function () {
        if (this.timer !== null) window.clearInterval(this.timer);
        this.timer = null;
    },

    check: function () {
        WebRequestPool.add('GET', '/Pages/Session/Status', null, function (xhr) {
            if (RequestBase.challenge(xhr)) {
                CredentialsHandler.clear();
                LoginHandler.showLogin();
                return;
            }
            var xml = Utils.parseXml(xhr.responseText);
            var name = Utils.xmlValue(xml, 'Fullname') || CredentialsHandler.get('Fullname') || '';
            var element = document.getElementById('UserName');
            if (element) element.textContent = name;
        });
    }
};
