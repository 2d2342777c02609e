/*
 * Declares applying a Xamarin.Forms Style to the implementer.
 */
using Xamarin.Forms;

namespace zennorex.Core.Theme {
    public interface IStylable {
        void ApplyStyle (Style style);
    }
}
