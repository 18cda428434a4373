// Zástupce (stand-in) knihovny Microsoft.WindowsCE.Forms: softwarová klávesnice zde není, InputPanel jen drží svůj stav.
namespace Microsoft.WindowsCE.Forms
{
    /// <summary>
    /// Softwarová klávesnice zařízení
    /// </summary>
    public class InputPanel
    {
        /// <summary>
        /// Zda je klávesnice zobrazena
        /// </summary>
        public bool Enabled { get; set; }
    }
}
