/*
 * The login and logout requests (PUT Pages/Session/Login and Pages/Session/Logout). The login is
 * sent with the digest of the user name and password; the server answers with the session: its id
 * encrypted with the password (AES) and the initialization vector. From then on the session stands
 * in for the password: user name "session_id:<user>", password the session id.
 */
var LoginRequest = {
    login: function (username, password, onDone) {
        CredentialsHandler.setUser(username, password);
        RequestBase.send('PUT', '/Pages/Session/Login', null, function (xhr) {
            var xml = Utils.parseXml(xhr.responseText);
            var statusId = parseInt(Utils.xmlValue(xml, 'StatusID') || '0', 10);
            if (!xml || RequestBase.challenge(xhr) || xhr.status >= 400 || statusId >= 400) {
                CredentialsHandler.clear();
                onDone(false, statusId === 403 ? 'Brugeren har ikke adgang til webserveren' : 'Forkert brugernavn eller adgangskode');
                return;
            }

            var sessionId = Utils.xmlValue(xml, 'SessionID');
            var initializationVector = Utils.xmlValue(xml, 'InitializationVector');
            var user = Utils.xmlValue(xml, 'Username') || username;
            if (sessionId && initializationVector) {
                CredentialsHandler.setUser('session_id:' + user, AES.decrypt(sessionId, initializationVector, password));
            }
            CredentialsHandler.set('Fullname', Utils.xmlValue(xml, 'Fullname') || user);
            onDone(true, null);
        });
    },

    logout: function (onDone) {
        RequestBase.send('PUT', '/Pages/Session/Logout', null, function () {
            CredentialsHandler.clear();
            if (onDone) onDone();
        });
    }
};
