/*
 * Numeric converter that formats and parses values with the units Hz, kHz, MHz and GHz.
 */
using Keysight.XFramework.Controls;
  
namespace Keysight.XFramework.Common
{
    public class FrequencyConverter : NumericConverter
    {
        public FrequencyConverter() : base(new Units(new[] { "Hz", "kHz", "MHz", "GHz" }))
        {
        }
    }
}
