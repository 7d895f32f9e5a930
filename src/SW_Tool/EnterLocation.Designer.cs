#pragma warning disable 1591

using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SW_Tool
{
    public partial class EnterLocation
    {
        private IContainer components;
        private Label labelCitiesWithSameLocation;
        private Button buttonOk;
        private ComboBox comboBoxCities;

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.labelCitiesWithSameLocation = new Label();
            this.buttonOk = new Button();
            this.comboBoxCities = new ComboBox();
            base.SuspendLayout();
            this.labelCitiesWithSameLocation.Font = new Font("Arial", 10f);
            this.labelCitiesWithSameLocation.Location = new Point(29, 23);
            this.labelCitiesWithSameLocation.Name = "labelCitiesWithSameLocation";
            this.labelCitiesWithSameLocation.Size = new Size(446, 47);
            this.labelCitiesWithSameLocation.TabIndex = 2;
            this.labelCitiesWithSameLocation.Text = "There are several cities which have the same coordinates. Please select the correct one from the list";
            this.buttonOk.Font = new Font("Arial", 10f);
            this.buttonOk.Location = new Point(341, 82);
            this.buttonOk.Margin = new Padding(3, 4, 3, 4);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new Size(134, 28);
            this.buttonOk.TabIndex = 10;
            this.buttonOk.Text = "OK";
            this.buttonOk.UseVisualStyleBackColor = true;
            this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
            this.comboBoxCities.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxCities.FormattingEnabled = true;
            this.comboBoxCities.Location = new Point(32, 85);
            this.comboBoxCities.Name = "comboBoxCities";
            this.comboBoxCities.Size = new Size(303, 24);
            this.comboBoxCities.TabIndex = 11;
            base.AutoScaleDimensions = new SizeF(7f, 16f);
            base.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(217, 218, 219);
            base.ClientSize = new Size(498, 153);
            base.Controls.Add(this.comboBoxCities);
            base.Controls.Add(this.buttonOk);
            base.Controls.Add(this.labelCitiesWithSameLocation);
            this.Font = new Font("Arial", 10f);
            base.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.Margin = new Padding(3, 4, 3, 4);
            base.Name = "EnterLocation";
            base.ShowInTaskbar = false;
            base.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Enter City";
            base.ResumeLayout(false);
        }
    }
}
#pragma warning restore 1591
