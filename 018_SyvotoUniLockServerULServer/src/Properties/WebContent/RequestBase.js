/*
 * The base of every request to the web server: an XMLHttpRequest with the login's Authorization
 * header. When the server answers with a digest challenge (an UnauthorizedRequestResult with a
 * Nonce) the challenge is kept and the request is sent once more with it.
 */
var RequestBase = {
    send: function (method, url, body, callback, retried) {
        var xhr = new XMLHttpRequest();
        xhr.open(method, url, true);
        var authorization = CredentialsHandler.authorization(method, url);
        if (authorization) xhr.setRequestHeader('Authorization', authorization);
        xhr.onreadystatechange = function () {
            if (xhr.readyState !== 4) return;
            var challenge = RequestBase.challenge(xhr);
            if (challenge && !retried) {
                CredentialsHandler.setChallenge(challenge.nonce, challenge.realm);
                RequestBase.send(method, url, body, callback, true);
                return;
            }
            callback(xhr);
        };
        xhr.send(body || null);
    },

    // The server's challenge in the reply: { nonce, realm, stale }, or null when there is none.
    challenge: function (xhr) {
        var text = xhr.responseText || '';
        if (text.indexOf('<Nonce>') < 0) return null;
        var xml = Utils.parseXml(text);
        var nonce = Utils.xmlValue(xml, 'Nonce');
        return nonce ? { nonce: nonce, realm: Utils.xmlValue(xml, 'Realm'), stale: Utils.xmlValue(xml, 'Stale') === 'TRUE' } : null;
    }
};
