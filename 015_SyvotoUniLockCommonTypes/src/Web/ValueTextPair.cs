/*
 * Data-contract types for a number paired with its text, and a subtype that adds a color name.
 * KnownType lets a TextColorNode be sent where a ValueTextPair is declared.
 */
#region Using statements

using System.Runtime.Serialization;

#endregion Using statements

namespace Syvoto.UniLock.Common.Types.Web {
    [KnownType(typeof (TextColorNode))]
    [DataContract(Name = "ValueTextPair", Namespace = "")]
    public class ValueTextPair {
        /// <summary>
        /// The default marks no selection with -1 and empty text, whereas the other constructor
        /// turns null text into "-".
        /// </summary>
        public ValueTextPair() {
            Value = -1;
            Text = string.Empty;
        }

        public ValueTextPair(int value, string text) {
            Value = value;
            Text = WebUtils.SetValidString(text);
        }

        [DataMember(Name = "Value", Order = 1)]
        public int Value { get; set; }

        [DataMember(Name = "Text", Order = 2)]
        public string Text { get; set; }
    }

    [DataContract(Name = "TextColorNode", Namespace = "")]
    public class TextColorNode : ValueTextPair {
        public TextColorNode() {
            Color = System.Drawing.KnownColor.Black.ToString();
        }

        public TextColorNode(int value, string text, System.Drawing.Color color)
            : base(value, text) {
            Color = WebUtils.SetValidString(color.Name);
        }

        /// <summary>
        /// Order 1 applies only within this class, because data contract serialization writes the
        /// base members Value and Text before Color.
        /// </summary>
        [DataMember(Name = "Color", Order = 1)]
        public string Color { get; set; }
    }
}
