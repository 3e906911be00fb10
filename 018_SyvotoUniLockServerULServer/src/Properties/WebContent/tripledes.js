/*
 * Stands in for the TripleDES library at /Pages/TripleDES. The login needs no TripleDES: the
 * session id comes AES-encrypted (see /Pages/AES).
 */
