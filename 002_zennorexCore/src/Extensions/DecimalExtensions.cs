/*
 * Formats decimals with the current culture's N format, which groups digits; ToEuroCurrency
 * appends a space and the euro sign.
 */
namespace zennorex.Core.Extensions
    {
    public static class DecimalExtensions
        {
        public static string ToEuroCurrency(this decimal value)
            {
            return $"{value.ToCurrencyString()} €";
            }

        public static string ToCurrencyString(this decimal value)
            {
            return $"{value:N}";
            }
        }
    }
