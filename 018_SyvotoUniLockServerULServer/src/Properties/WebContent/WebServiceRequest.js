/*
 * Requests to the web server's XML services (Status/, Operations/, Objects/): onDone(xml, error)
 * gets the reply's XML document, or null and the error text when the server refused or failed.
 */
var WebserviceRequest = {
    get: function (url, onDone) {
        this.send('GET', url, onDone);
    },

    put: function (url, onDone) {
        this.send('PUT', url, onDone);
    },

    send: function (method, url, onDone) {
        WebRequestPool.add(method, url, null, function (xhr) {
            var xml = Utils.parseXml(xhr.responseText);
            var root = xml ? xml.documentElement : null;
            // A reply with a status of its own is a RequestResult; a status object comes alone.
            var statusId = root ? parseInt(Utils.xmlValue(root, 'StatusID') || '0', 10) : 0;
            if (RequestBase.challenge(xhr)) {
                onDone(null, 'Ingen adgang - log ind');
            } else if (!root || xhr.status >= 400 || statusId >= 400) {
                onDone(null, (root && (Utils.xmlValue(root, 'Description') || Utils.xmlValue(root, 'StatusText'))) || ('Fejl ' + xhr.status));
            } else {
                onDone(xml, null);
            }
        });
    }
};
