/*
 * The login of this browser tab, kept in sessionStorage: the digest user name and password (after
 * the login the session: "session_id:<user>" and the session id), the server's last nonce and
 * realm, and the request counter. CredentialsHandler.authorization gives each request its
 * Authorization header, with the next counter value (the server refuses a counter used twice).
 */
var CredentialsHandler = {
    DEFAULT_REALM: 'UniLock Webserver',

    get: function (name) {
        return window.sessionStorage.getItem('UniLock.' + name);
    },

    set: function (name, value) {
        if (value === null || value === undefined) {
            window.sessionStorage.removeItem('UniLock.' + name);
        } else {
            window.sessionStorage.setItem('UniLock.' + name, value);
        }
    },

    setUser: function (username, password) {
        this.set('Username', username);
        this.set('Password', password);
    },

    setChallenge: function (nonce, realm) {
        this.set('Nonce', nonce);
        this.set('Realm', realm || this.DEFAULT_REALM);
        this.set('Count', '0');
    },

    isLoggedIn: function () {
        return this.get('Username') !== null;
    },

    clear: function () {
        var names = ['Username', 'Password', 'Fullname'];
        for (var i = 0; i < names.length; i++) this.set(names[i], null);
    },

    authorization: function (method, url) {
        var nonce = this.get('Nonce');
        if (!nonce) return null;
        var count = parseInt(this.get('Count') || '0', 10) + 1;
        this.set('Count', String(count));
        return Digest.header(this.get('Username') || '', this.get('Password') || '', this.get('Realm') || this.DEFAULT_REALM,
            nonce, method, Utils.pathOf(url), count);
    }
};
