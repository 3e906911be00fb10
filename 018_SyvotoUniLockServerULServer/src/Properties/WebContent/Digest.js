/*
 * HTTP Digest (RFC 2617, MD5, qop "auth") as the server checks it. Digest.header gives the value
 * of the Authorization header for one request: the response is
 * MD5(MD5(user:realm:password):nonce:nc:cnonce:auth:MD5(METHOD:path)).
 */
var Digest = {
    qop: 'auth',

    response: function (username, realm, password, method, uri, nonce, nc, cnonce, qop) {
        var ha1 = MD5(username + ':' + realm + ':' + password);
        var ha2 = MD5(method + ':' + uri);
        return qop
            ? MD5([ha1, nonce, nc, cnonce, qop, ha2].join(':'))
            : MD5([ha1, nonce, ha2].join(':'));
    },

    header: function (username, password, realm, nonce, method, uri, count) {
        var nc = ('0000000' + count.toString(16)).slice(-8);
        var cnonce = Utils.randomHex(16);
        var response = Digest.response(username, realm, password, method, uri, nonce, nc, cnonce, Digest.qop);
        return 'Digest username="' + username + '", realm="' + realm + '", nonce="' + nonce + '", uri="' + uri +
            '", qop=' + Digest.qop + ', nc=' + nc + ', cnonce="' + cnonce + '", response="' + response + '", algorithm=MD5';
    }
};
