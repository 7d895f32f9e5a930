using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace SW_Tool
{
	/// <summary>
	/// Generates a form to enter a location
	/// </summary>
	public partial class EnterLocation : Form
	{
		private List<Location>locations;
		/// <summary>
		/// Gets the selected city from the list
		/// </summary>
		/// <value>The selected city.</value>
		public string SelectedCity
        {
            get { return ((KeyValuePair<Location, string>)comboBoxCities.SelectedItem).Key.City; }
        }

		/// <summary>
		/// Gets the selected country.
		/// </summary>
		/// <value>The selected country.</value>
		public string SelectedCountry
        {
            get { return ((KeyValuePair<Location, string>)comboBoxCities.SelectedItem).Key.Country; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SW_Tool.EnterLocation"/> class. Generates a dialog for selectiong the the city along with coutnry. It generates a dropdown list and fills it up with the provided list of locations.
        /// </summary>
        /// <param name="locations">Locations.</param>
		public EnterLocation(List<Location> locations)
		{
			InitializeComponent();
			UpdateControls();
			this.locations = locations;
			// Sorting affects only the display order; the stored list keeps its own order.
			foreach (Location location in this.locations.OrderBy(x => x.City))
			{
				// The pair keeps the whole Location as Key for the getters, while DisplayMember
				// shows only the city.
				comboBoxCities.Items.Add(new KeyValuePair<Location, string>(location, location.City));
			}
			comboBoxCities.DisplayMember = "Value";
			// locations must hold at least one entry: an empty list makes this line throw, and the
			// Selected getters rely on an item being selected.
			comboBoxCities.SelectedIndex = 0;
		}

		void buttonOk_Click(object sender, EventArgs e)
		{
			DialogResult = DialogResult.OK;
		}

		void UpdateControls()
		{
            //Changes the language
			Text = Program.languageMng.messages_enterCity;
			labelCitiesWithSameLocation.Text = Program.languageMng.messages_citiesWithSameLocation;
			buttonOk.Text = Program.languageMng.messages_buttonOk;
		}
	}
}
