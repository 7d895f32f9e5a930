/*
 * Shows the start screen: the user picks a task and a language, and the dialog closes with a
 * DialogResult that tells the caller which task was chosen. Choosing a language loads it through
 * Program.languageMng, and UpdateControls then rewrites every caption from that manager, so the
 * captions always follow the last loaded language.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace SW_Tool
{
    partial class Dialog_InitialDialog : Form
    {
        public Dialog_InitialDialog(Dictionary<string, string> availableLanguages, string previousLanguage)
        {
            InitializeComponent();
            BackgroundImage = System.Drawing.Image.FromFile(Program.customizationPath + Program.configMng.backGroundName);

            labelCompany.Text = Program.configMng.company;

            // update labels and strings for initial dialaog. language label might be changes later.
            UpdateControls();

            // fill list for languages in the combobox
            foreach (string language in availableLanguages.Keys)
            {      
                this.languageComboBox.Items.Add(language);
            }
            
            // When previousLanguage is one of the keys, this raises
            // languageComboBox_SelectedIndexChanged, which loads that language and relabels the
            // controls a second time.
            this.languageComboBox.SelectedItem = previousLanguage;
        }

        /// <summary>
        /// Each button only sets DialogResult, which closes the modal dialog; the caller receives
        /// Yes, OK, Retry, Ignore or Cancel depending on the button pressed.
        /// </summary>
        private void newButton_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Yes;
        }

        private void loadButton_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
        }

        private void exitButton_Click(object sender, EventArgs e)
        {
            Program.errorMng.WriteLog("Program is closed by Initial Dialog");
            DialogResult = DialogResult.Cancel; // exit program by closing this dialog returning cancel
        }

        private void languageComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // a new language was selsected
            Program.languageMng.LanguageLoad(languageComboBox.SelectedItem.ToString());
            UpdateControls();
        }

        private void UpdateControls()
        {
            // load new labels and strings for the controls in the current language
            buttonLoadLan.Text = Program.languageMng.messages_loadFromLan;
            labelSelectTask.Text = Program.languageMng.initDialog_labelSelectTask;
            labelSelectLanguage.Text = Program.languageMng.initDialog_labelSelectLanguage;
            newButton.Text = Program.languageMng.initDialog_newButton;
            loadButton.Text = Program.languageMng.initDialog_loadButton;
            buttonLoadTaxxi.Text = Program.languageMng.initDialog_buttonLoadTaxxi;
            exitButton.Text = Program.languageMng.initDialog_exitButton;
            // The LAN button is enabled only when Helper.GetActiveLanWorkgroups returns non-null,
            // and this is checked again on every language change.
            bool hasWorkgroup = Helper.GetActiveLanWorkgroups() != null;
            buttonLoadLan.Enabled = hasWorkgroup;

        }

        private void buttonLoadTaxxi_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Retry;
        }

        private void buttonLoadLan_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Ignore;
        }
    }
}
