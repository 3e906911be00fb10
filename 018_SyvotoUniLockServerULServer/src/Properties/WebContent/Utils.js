/* Shared helpers of the web server's pages: reading the server's XML replies, messages, escaping. */
var Utils = {
    parseXml: function (text) {
        if (!text) return null;
        var xml = new DOMParser().parseFromString(text, 'text/xml');
        return xml.getElementsByTagName('parsererror').length ? null : xml;
    },

    // The text of the first element of this name under the node ('' when there is none).
    xmlValue: function (node, tag) {
        var element = node ? node.getElementsByTagName(tag)[0] : null;
        return element ? element.textContent : '';
    },

    // The element children of a node of the XML reply.
    children: function (node) {
        var list = [];
        for (var child = node ? node.firstChild : null; child; child = child.nextSibling) {
            if (child.nodeType === 1) list.push(child);
        }
        return list;
    },

    escapeHtml: function (text) {
        return String(text === undefined || text === null ? '' : text)
            .replace(/&/g, '&amp;').replace(/</g, '&lt;').replace(/>/g, '&gt;').replace(/"/g, '&quot;');
    },

    randomHex: function (bytes) {
        var hex = '';
        for (var i = 0; i < bytes; i++) hex += ('0' + Math.floor(Math.random() * 256).toString(16)).slice(-2);
        return hex;
    },

    // The path of an address without its query, as the digest is computed over it.
    pathOf: function (url) {
        var a = document.createElement('a');
        a.href = url;
        var path = a.pathname.charAt(0) === '/' ? a.pathname : '/' + a.pathname;
        return path;
    },

    // The LED image that shows an online colour (Green, Red, Yellow; anything else blank).
    ledImage: function (color) {
        var c = (color || '').toLowerCase();
        var name = c.indexOf('green') >= 0 ? 'ledgreen' : c.indexOf('red') >= 0 ? 'ledred' : c.indexOf('yellow') >= 0 ? 'ledyellow' : 'ledblank';
        return '<img src="/Pages/Images/' + name + '" alt="' + Utils.escapeHtml(color) + '">';
    },

    showError: function (text) {
        var box = document.getElementById('ErrorMessage');
        if (box) {
            box.textContent = text || '';
            box.style.display = text ? 'block' : 'none';
        } else if (text) {
            alert(text);
        }
    }
};
