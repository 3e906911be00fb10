// Stand-in for System.Web.Cors's CorsPolicy: which origins, methods and headers a cross-origin request
// may use, and whether it may send credentials.
using System.Collections.Generic;

namespace System.Web.Cors
{
    public class CorsPolicy
    {
        public bool AllowAnyHeader { get; set; }
        public bool AllowAnyMethod { get; set; }
        public bool AllowAnyOrigin { get; set; }
        public bool SupportsCredentials { get; set; }
        public IList<string> Headers { get; } = new List<string>();
        public IList<string> Methods { get; } = new List<string>();
        public IList<string> Origins { get; } = new List<string>();
        public IList<string> ExposedHeaders { get; } = new List<string>();
        public long? PreflightMaxAge { get; set; }
    }
}
