/*
 * Constant strings for build and revision identifiers and a hex-encoded public key. Because they
 * are const, each value is copied into every place that uses it at compile time.
 */
using System.Resources;
using System.Runtime.CompilerServices;

static internal class _XceedVersionInfoCommon
{
	public const string Build = "16174";
	public const string Revision = "1937";
	public const string BuildRevision = ".16174.19370";

	public const string PublicKey = 
			"00240000048000009400000006020000002400005253413100040000010001007"
			+ "1E9D3E8FB4B521B04EA8F76D94C5FE657793FF51E88DD9DD1AD6D056525454770A74B63"
			+ "478A1B63ED2AD979E65BEE25DE44BA686242CE430F0C7DF1475C18BEB5467555F740961"
			+ "A969E5E411CA4567C73B471F32815041356C9A106309D46EF9F232CB4BB0B0746475B5DB"
			+ "8CE1D4FCF17D99A80A0F7205DFD03D43B109583C2";
}
