/*
 * MD5 (RFC 1321) for the web server's pages: MD5(text) gives the lower-case hex MD5 of the
 * text's UTF-8 bytes, as the server's digest check computes it. Only what the digest login needs.
 */
var MD5 = (function () {
    var S = [7, 12, 17, 22, 5, 9, 14, 20, 4, 11, 16, 23, 6, 10, 15, 21];
    var K = [];
    for (var k = 0; k < 64; k++) {
        K[k] = Math.floor(Math.abs(Math.sin(k + 1)) * 4294967296) | 0;
    }

    function utf8Bytes(text) {
        var raw = unescape(encodeURIComponent(text)), bytes = [];
        for (var i = 0; i < raw.length; i++) {
            bytes.push(raw.charCodeAt(i));
        }
        return bytes;
    }

    return function (text) {
        var bytes = utf8Bytes(text === undefined || text === null ? '' : String(text));
        var n = bytes.length, len = (((n + 8) >>> 6) << 4) + 16, w = [], i;
        for (i = 0; i < len; i++) w[i] = 0;
        for (i = 0; i < n; i++) w[i >> 2] |= bytes[i] << ((i % 4) * 8);
        w[n >> 2] |= 0x80 << ((n % 4) * 8);
        w[len - 2] = n * 8;
        var h = [0x67452301, 0xefcdab89 | 0, 0x98badcfe | 0, 0x10325476];
        for (var j = 0; j < len; j += 16) {
            var a = h[0], b = h[1], c = h[2], d = h[3];
            for (i = 0; i < 64; i++) {
                var f, g;
                if (i < 16) { f = (b & c) | (~b & d); g = i; }
                else if (i < 32) { f = (d & b) | (~d & c); g = (5 * i + 1) % 16; }
                else if (i < 48) { f = b ^ c ^ d; g = (3 * i + 5) % 16; }
                else { f = c ^ (b | ~d); g = (7 * i) % 16; }
                var x = (a + f + K[i] + w[j + g]) | 0, s = S[(i >> 4) * 4 + (i % 4)];
                a = d; d = c; c = b;
                b = (b + ((x << s) | (x >>> (32 - s)))) | 0;
            }
            h[0] = (h[0] + a) | 0; h[1] = (h[1] + b) | 0; h[2] = (h[2] + c) | 0; h[3] = (h[3] + d) | 0;
        }
        var hex = '';
        for (i = 0; i < 16; i++) {
            var byte = (h[i >> 2] >>> ((i % 4) * 8)) & 0xff;
            hex += (byte < 16 ? '0' : '') + byte.toString(16);
        }
        return hex;
    };
})();
