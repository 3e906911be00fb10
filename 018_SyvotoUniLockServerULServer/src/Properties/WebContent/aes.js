/*
 * AES for the web server's pages: AES.decrypt(cipherBase64, ivBase64, password) undoes the
 * server's session id encryption (AES-256, CBC, PKCS7, key = SHA-256 of the password's UTF-8
 * bytes) and gives the text. Only the decryption and the SHA-256 that the login needs.
 */
var AES = (function () {
    function utf8Bytes(text) {
        var raw = unescape(encodeURIComponent(text)), bytes = [];
        for (var i = 0; i < raw.length; i++) bytes.push(raw.charCodeAt(i));
        return bytes;
    }

    function base64Bytes(text) {
        var raw = atob(text), bytes = [];
        for (var i = 0; i < raw.length; i++) bytes.push(raw.charCodeAt(i));
        return bytes;
    }

    // SHA-256 (FIPS 180-4) of a byte array, as a byte array.
    var K = [];
    (function () {
        var n = 2, found = 0;
        while (found < 64) {
            var prime = true;
            for (var d = 2; d * d <= n; d++) if (n % d === 0) { prime = false; break; }
            if (prime) K[found++] = (Math.pow(n, 1 / 3) % 1) * 4294967296 | 0;
            n++;
        }
    })();

    function sha256(bytes) {
        var n = bytes.length, len = (((n + 8) >>> 6) << 4) + 16, w = [], i;
        for (i = 0; i < len; i++) w[i] = 0;
        for (i = 0; i < n; i++) w[i >> 2] |= bytes[i] << (24 - (i % 4) * 8);
        w[n >> 2] |= 0x80 << (24 - (n % 4) * 8);
        w[len - 1] = n * 8;
        var h = [0x6a09e667, 0xbb67ae85, 0x3c6ef372, 0xa54ff53a, 0x510e527f, 0x9b05688c, 0x1f83d9ab, 0x5be0cd19];
        function rotr(x, s) { return (x >>> s) | (x << (32 - s)); }
        for (var j = 0; j < len; j += 16) {
            var m = w.slice(j, j + 16);
            for (i = 16; i < 64; i++) {
                var s0 = rotr(m[i - 15], 7) ^ rotr(m[i - 15], 18) ^ (m[i - 15] >>> 3);
                var s1 = rotr(m[i - 2], 17) ^ rotr(m[i - 2], 19) ^ (m[i - 2] >>> 10);
                m[i] = (m[i - 16] + s0 + m[i - 7] + s1) | 0;
            }
            var v = h.slice();
            for (i = 0; i < 64; i++) {
                var t1 = (v[7] + (rotr(v[4], 6) ^ rotr(v[4], 11) ^ rotr(v[4], 25)) + ((v[4] & v[5]) ^ (~v[4] & v[6])) + K[i] + m[i]) | 0;
                var t2 = ((rotr(v[0], 2) ^ rotr(v[0], 13) ^ rotr(v[0], 22)) + ((v[0] & v[1]) ^ (v[0] & v[2]) ^ (v[1] & v[2]))) | 0;
                v = [(t1 + t2) | 0, v[0], v[1], v[2], (v[3] + t1) | 0, v[4], v[5], v[6]];
            }
            for (i = 0; i < 8; i++) h[i] = (h[i] + v[i]) | 0;
        }
        var out = [];
        for (i = 0; i < 32; i++) out.push((h[i >> 2] >>> (24 - (i % 4) * 8)) & 0xff);
        return out;
    }

    // The S-box and its inverse, built from the multiplicative inverse in GF(2^8).
    var SBOX = [], INV = [];
    (function () {
        var p = 1, q = 1;
        do {
            p = p ^ ((p << 1) & 0xff) ^ (p & 0x80 ? 0x1b : 0);
            q ^= q << 1; q ^= q << 2; q ^= q << 4; q &= 0xff; if (q & 0x80) q ^= 0x09;
            var x = q ^ ((q << 1) | (q >> 7)) ^ ((q << 2) | (q >> 6)) ^ ((q << 3) | (q >> 5)) ^ ((q << 4) | (q >> 4));
            x = (x ^ 0x63) & 0xff;
            SBOX[p] = x; INV[x] = p;
        } while (p !== 1);
        SBOX[0] = 0x63; INV[0x63] = 0;
    })();

    function mul(a, b) {
        var r = 0;
        while (b) {
            if (b & 1) r ^= a;
            a = (a << 1) ^ (a & 0x80 ? 0x11b : 0);
            b >>= 1;
        }
        return r;
    }

    // AES-256 key expansion: 15 round keys of 16 bytes.
    function expandKey(key) {
        var w = key.slice(), rcon = 1;
        for (var i = 32; i < 240; i += 4) {
            var t = w.slice(i - 4, i);
            if (i % 32 === 0) {
                t = [SBOX[t[1]] ^ rcon, SBOX[t[2]], SBOX[t[3]], SBOX[t[0]]];
                rcon = mul(rcon, 2);
            } else if (i % 32 === 16) {
                t = [SBOX[t[0]], SBOX[t[1]], SBOX[t[2]], SBOX[t[3]]];
            }
            for (var j = 0; j < 4; j++) w[i + j] = w[i - 32 + j] ^ t[j];
        }
        return w;
    }

    function decryptBlock(block, w) {
        var s = block.slice(), i, c, r;
        function addRoundKey(round) { for (var k = 0; k < 16; k++) s[k] ^= w[round * 16 + k]; }
        function invShiftSub() {
            var t = s.slice();
            for (c = 0; c < 4; c++) for (r = 0; r < 4; r++) s[r + 4 * ((c + r) % 4)] = INV[t[r + 4 * c]];
        }
        addRoundKey(14);
        for (var round = 13; round > 0; round--) {
            invShiftSub();
            addRoundKey(round);
            for (c = 0; c < 4; c++) {
                var a = s.slice(4 * c, 4 * c + 4);
                for (r = 0; r < 4; r++) {
                    s[4 * c + r] = mul(a[r], 14) ^ mul(a[(r + 1) % 4], 11) ^ mul(a[(r + 2) % 4], 13) ^ mul(a[(r + 3) % 4], 9);
                }
            }
        }
        invShiftSub();
        addRoundKey(0);
        return s;
    }

    function decrypt(cipherBase64, ivBase64, password) {
        var data = base64Bytes(cipherBase64), previous = base64Bytes(ivBase64);
        var w = expandKey(sha256(utf8Bytes(password))), out = [];
        for (var i = 0; i + 16 <= data.length; i += 16) {
            var block = data.slice(i, i + 16), plain = decryptBlock(block, w);
            for (var j = 0; j < 16; j++) out.push(plain[j] ^ previous[j]);
            previous = block;
        }
        var pad = out[out.length - 1];
        if (!(pad >= 1 && pad <= 16)) throw new Error('AES: bad padding');
        out = out.slice(0, out.length - pad);
        var raw = '';
        for (i = 0; i < out.length; i++) raw += String.fromCharCode(out[i]);
        return decodeURIComponent(escape(raw));
    }

    return { decrypt: decrypt, sha256: function (text) { return sha256(utf8Bytes(text)); } };
})();
