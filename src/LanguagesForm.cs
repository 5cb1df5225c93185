/*
 * Fills a read-only, non-wrapping text box once, in the constructor, with fixed sample lines: one
 * per language and a last line of symbols. The only other behavior is closing the window from the
 * Close button, which is also the form's Cancel button, so Escape closes it too.
 */
using System;
using System.Windows.Forms;

namespace TelvoTor
{
    /// <summary>
    /// Test window (Help > Show Unicode Text, a hidden menu item) that shows sample text in
    /// several languages and scripts, to check how Unicode text is displayed.
    /// </summary>
    public partial class LanguagesForm : Form
    {
        public LanguagesForm()
        {
            InitializeComponent();

            // Each line ends with \r\n because a multiline TextBox starts a new line only on that
            // pair. WordWrap is off, so long lines scroll sideways instead of wrapping.
            MainTextBox.Text =
                "English: Hello - Radiation\r\n" +
                "French: Bonjour - Radiation, été, garçon, Noël\r\n" +
                "German: Grüße - Strahlung, Größe, über\r\n" +
                "Spanish: ¡Hola! - Radiación, niño, ¿Qué?\r\n" +
                "Portuguese: Olá - Radiação, coração\r\n" +
                "Polish: Cześć - Promieniowanie, źródło, łąka\r\n" +
                "Czech: Ahoj - Záření, čeština\r\n" +
                "Turkish: Merhaba - Radyasyon, ışık, göğüs\r\n" +
                "Vietnamese: Xin chào - Bức xạ\r\n" +
                "Russian: Привет - Радиация\r\n" +
                "Ukrainian: Привіт - Радіація\r\n" +
                "Greek: Γειά σου - Ακτινοβολία\r\n" +
                "Hebrew: שלום - קרינה\r\n" +
                "Arabic: مرحبا - إشعاع\r\n" +
                "Hindi: नमस्ते - विकिरण\r\n" +
                "Thai: สวัสดี - รังสี\r\n" +
                "Chinese (Simplified): 你好 - 辐射\r\n" +
                "Chinese (Traditional): 你好 - 輻射\r\n" +
                "Japanese: こんにちは - 放射線\r\n" +
                "Korean: 안녕하세요 - 방사선\r\n" +
                "Symbols: µSv/h  ° ± × ÷ € £ ¥ © ® ™ ☢ ☣ ⚠";
            // Leaves nothing selected after the text is set.
            MainTextBox.SelectionLength = 0;
        }

        private void CloseButton_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
