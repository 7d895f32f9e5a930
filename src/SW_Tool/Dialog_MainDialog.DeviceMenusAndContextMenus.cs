/*
 * Handles the main dialog's timer, settings, location, priority and LAN menu commands, the
 * per-cell context menus of the program grids, and the keeping of header grids and scroll offsets
 * in step with their tables. When the timer is switched, events on channels the new timer lacks
 * are cleared from the weekly, annual and astro lists. Context menus are built from a cell's event
 * list with one delete item per event, and EventRemove reads the event number back from that
 * item's text to remove the event from the list of the selected tab. Menu commands that change
 * events, settings or priorities clear fileSaved.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.IO;

namespace SW_Tool
{
	public partial class Dialog_MainDialog : Form
	{
		/// <summary>
		/// Walks copies of the event list and of each event's channel list, so the loops keep
		/// running if EventRemove changes either one, and removes every channel above
		/// numberOfChannels; IndexOf finds the event's position in the live list at the moment of
		/// removal.
		/// </summary>
		void RemoveChannelsInEvent(List<Event> eventList, int numberOfChannels)
		{
			List<Event> copyEventList = new List<Event>();
			copyEventList.AddRange(eventList);
			foreach (Event item in copyEventList)
			{
				List<int> copychannel = new List<int>();
				copychannel.AddRange(item.channel);
				foreach (int channelItem in copychannel)
				{
					if (channelItem > numberOfChannels)
					{
						eventMng.EventRemove(eventList.IndexOf(item), eventList, channelItem);
					}
				}
			}
		}

		/// <summary>
		/// Removes from the last index down to 0, so no event still waiting to be removed has its
		/// index shifted; with 3 events it removes indices 2, 1, then 0.
		/// </summary>
		void RemoveEventFromList(List<Event> eventList)
		{
			int lastEvent = eventList.Count - 1;
			for (int i = lastEvent; i >= 0; i--)
			{
				eventMng.EventRemove(i, eventList, 0);
			}
		}

		private void setDeviceToolStripMenuItem_Click(object sender, EventArgs e)
		{
			WeeklyTabPageReset();

			// Read before SelectNewTimer replaces the timer, so this is the old timer's channel
			// count; with 4 old channels and 2 new ones, channels 3 and 4 are cleared, and the
			// loop below does not run when the new timer has as many channels or more.
			int numberOfChannels = Program.usedTimer.TotalChannels;	

			// open new device
			DialogResult result = DialogResult.Cancel;
			result = SelectNewTimer(true);

			if (DialogResult.Cancel != result)
			{
				// remove events for channels that are invalid
				for (int channel = Program.usedTimer.TotalChannels + 1; channel <= numberOfChannels; channel++)
				{
					// WEEKLY PROGRAM
					int pos = 0;
					// EventGetNext gives the index of the next event on the channel, starting at
					// pos, and the loop stops once it returns -1.
					while ((pos = eventMng.EventGetNext(channel, pos, eventMng.weeklyEvents)) > -1)
					{
						// The checkbox is re-enabled only when the holiday event's first channel
						// is the removed one.
						if (Program.usedTimer.timerID == TIMER_ID.DIGI && eventMng.weeklyEvents[pos].holiday && eventMng.weeklyEvents[pos].channel[0] == channel)
						{
							// Only for DIGI TIMERS. If there's a holiday event in the weekly tab in a deleted channel allows to add holidays in other channels. Else, don't allows.
							holidayCheckBox.Enabled = true;
						}
						// update weekly events data
						eventMng.EventRemove(pos, eventMng.weeklyEvents, channel);
					}

					// ANNUAL PROGRAM
					pos = 0;
					while ((pos = eventMng.EventGetNext(channel, pos, eventMng.annualEvents)) > -1)
					{
						// update annual events data
						eventMng.EventRemove(pos, eventMng.annualEvents, channel);
					}

					// ASTRO PROGRAM
					pos = 0;
					while ((pos = eventMng.EventGetNext(channel, pos, eventMng.astroEvents)) > -1)
					{
						// update astro events data
						eventMng.EventRemove(pos, eventMng.astroEvents, channel);
					}
				}

				WeeklyGraphDataGridViewShowLoadedEvents(1, false);
				fileSaved = false;
			}
		}

		private void setTimerSettingsToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// The settings are written into the program file, so a change leaves it unsaved.
			if (DialogResult.OK == CallTimerSettings())
			{
				fileSaved = false;
			}
		}

		private void deleteAllToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// A new manager for the same timer holds no events; the grids of the selected tabs are
			// then rebuilt from it.
			CreateManagerForTimer();
			// The new manager holds no holiday events, so holidays may be added again.
			holidayCheckBox.Enabled = true;
			channelsTabControl_SelectedIndexChanged(null, null);
			fileSaved = false;
		}

		private void timerSystemTime_Tick(object sender, EventArgs e)
		{
			// The status bar clock shows the local time in the current culture's default format.
			toolStripStatusLabelSystemTime.Text = DateTime.Now.ToString();
		}

		private void setLocationToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// On OK the chosen location replaces the stored one and the astro location boxes are
			// reset; Cancel leaves both unchanged.
			Dialog_SelectLocation setLocation_Dialog = new Dialog_SelectLocation(Program.configMng.location, Program.usedTimer.name, Program.usedTimer.timerImage, fixedHolidaysfile);
			DialogResult result = setLocation_Dialog.ShowDialog();

			if (DialogResult.OK == result)
			{
				Program.configMng.location = setLocation_Dialog.location;
				// update subtitle location comboboxes
				ResetAstroLocationComboBoxes(Program.configMng.location);
			}
		}

		internal void EventRemove(object obj, EventArgs e)
		{
			// obj is the clicked delete item, whose text AddContextMenuStrip builds as "Delete
			// name number"; the third word is the 1-based event number, so "Delete Pulse 3"
			// removes index 2. This holds only when the translated words contain no spaces.
			string[] programStructure = obj.ToString().Split(' ');
			eventMng.currentProgram = PROGRAM_ID.NONE;
			this.weeklyGraphDataGridView.Cursor = Cursors.Default;

			List<Event> events = null;
			if (programsTabControl.SelectedTab.Text == Program.languageMng.mainDialog_weeklyTabPage)
			{
				// The holiday flag is read before the removal below, while the entry is still at
				// this index.
				if (eventMng.weeklyEvents[Convert.ToInt32(programStructure[2]) - 1].holiday)
				{
					holidayCheckBox.Enabled = true;        // enable checkbox after remove holiday
				}

				events = eventMng.weeklyEvents;
			}
			else if (programsTabControl.SelectedTab.Text == Program.languageMng.mainDialog_annualTabPage)
			{
				events = eventMng.annualEvents;
			}
			else if (programsTabControl.SelectedTab.Text == Program.languageMng.mainDialog_astroTabPage)
			{
				events = eventMng.astroEvents;
			}
			else
			{
				// Any tab other than weekly, annual or astro is treated as the holiday tab.
				events = eventMng.holidayEvents;
			}
			eventMng.EventRemove(Convert.ToInt32(programStructure[2]) - 1, events, 0);

			// Rebuilds the grids of the selected tabs so that the removed event disappears.
			channelsTabControl_SelectedIndexChanged(null, null);
		}

		private void priorityTableToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// Only timers with a priority table get the dialog; for others the command does
			// nothing.
			if (Program.usedTimer.priorityTable == true)
			{
				DialogResult result = DialogResult.Cancel;
				Dialog_Priority_Table priority_table_dialog = new Dialog_Priority_Table(Program.configMng.priorityValues);
				result = priority_table_dialog.ShowDialog();

				if (result == DialogResult.OK)
				{
					// Values are copied one by one into the stored array, so the stored array
					// object itself is kept.
					for (int i = 0; i < priority_table_dialog.priority.Length; i++)
					{
						Program.configMng.priorityValues[i] = priority_table_dialog.priority[i];
					}

					fileSaved = false;
				}
			}
		}

		void weeklyTableDataGridView_Scroll(Object sender, ScrollEventArgs e)
		{
		}

		void annualTableDataGridView_Scroll(Object sender, ScrollEventArgs e)
		{
			// The header grid follows the table's horizontal scroll. If the header cannot reach
			// the new offset, its last column is widened by the shortfall and the offset is set
			// again; for NewValue 120 with the header stopping at 100, the column grows by 20.
			if (e.ScrollOrientation == ScrollOrientation.HorizontalScroll)
			{
				dataGridViewAnnualHeader.HorizontalScrollingOffset = e.NewValue;
				if (dataGridViewAnnualHeader.HorizontalScrollingOffset != e.NewValue)
				{
					dataGridViewAnnualHeader.Columns[dataGridViewAnnualHeader.Columns.Count - 1].Width += e.NewValue - dataGridViewAnnualHeader.HorizontalScrollingOffset;
					dataGridViewAnnualHeader.HorizontalScrollingOffset = e.NewValue;
				}
			}
		}

		void astroTableDataGridView_Scroll(Object sender, ScrollEventArgs e)
		{
			// Same header syncing as for the annual table, applied to the astro header.
			if (e.ScrollOrientation == ScrollOrientation.HorizontalScroll)
			{
				dataGridViewAstroHeader.HorizontalScrollingOffset = e.NewValue;
				if (dataGridViewAstroHeader.HorizontalScrollingOffset != e.NewValue)
				{
					dataGridViewAstroHeader.Columns[dataGridViewAstroHeader.Columns.Count - 1].Width += e.NewValue - dataGridViewAstroHeader.HorizontalScrollingOffset;
					dataGridViewAstroHeader.HorizontalScrollingOffset = e.NewValue;
				}
			}
		}

		#region Lan related functions
		private void fromTalentoLANPlusToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// Starts as Retry so the download dialog opens at least once; Cancel from the save
			// step skips the download.
			DialogResult result = DialogResult.Retry;

			// save schedule if modified
			if (DialogResult.Cancel != SaveToFile(!fileSaved, Program.languageMng.initDialog_buttonLoadTaxxi, true))
			{
				// The loop repeats while the result is Retry, either from the dialog itself or
				// from a failed load after OK; any other result ends it.
				while (DialogResult.Retry == result) // allows to retry on error
				{
					Dialog_Lan_Download downloadDialog = new Dialog_Lan_Download(Program.configMng.lanWorkgroupArray);
					result = downloadDialog.ShowDialog();
					if (DialogResult.OK == result)
					{
						if (!LoadFromFile(Program.localApplicationPath + receivedFile, true))
						{
							// try again
							result = DialogResult.Retry;
						}
					}
				}
			}
		}

		private void toTalentoLANPlusToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// The events are written in full, overwriting any earlier file, in the system's
			// default encoding, and the writer is closed before the upload dialog receives the
			// path.
			string completeFileName = Program.localApplicationPath + programDataFile;
			// Save program events in a temporal file
			StreamWriter sw = new StreamWriter(completeFileName, false, Encoding.Default);
			sw.WriteLine(eventMng.SaveToFile());
			sw.Close();

			// open send dialog
			Dialog_Lan_Upload uploadDialog = new Dialog_Lan_Upload(Program.configMng.priorityValues, Program.configMng.lanWorkgroupArray, completeFileName);
			uploadDialog.ShowDialog();
		}

		private void talentoLANPlusToolStripMenuItem_Click(object sender, EventArgs e)
		{
			Dialog_Lan_preview_conf showPreviewLanConf = new Dialog_Lan_preview_conf(Program.configMng.lanWorkgroupArray);
			showPreviewLanConf.ShowDialog();
		}
		#endregion

		private void coordinatesTextBoxes_Validating(object sender, CancelEventArgs e)
		{
			// The result is not used to cancel validation, so focus leaves the box either way.
			AreCoordinatesWithoutError();
		}

		private void AddContextMenuStrip(ref MyImageCell cell)
		{
			cell.ContextMenuStrip = null;

			// get New menu items
			ToolStripMenuItem newEvent = createNewMenuItem;
			// create a new context menu
			ContextMenuStrip contextMenu = new ContextMenuStrip();
			contextMenu.Font = new Font("Arial", 10);
			// put new in the context menu
			ToolStripDropDown newDropDown = newEvent.DropDown;
			newDropDown.Font = new Font("Arial", 10);
			// for holidays we need to remove the non-holiday related entry
			if (newDropDown.Items.Contains(holidayTS))
			{
				newDropDown.Items.Remove(holidayTS);
			}
			if (programsTabControl.SelectedTab.Text == Program.languageMng.mainDialog_holidayTabPage)
			{
				newDropDown.Items.Insert(1, holidayTS);
			}

			foreach (MyImageCell.CellInfo cellInfo in cell.cellInfoList)
			{
				string menuItemName = string.Empty;
				Image icon = null;

				// Program types not listed below give an empty name and add no menu item.
				switch (cellInfo.progType)
				{
					case PROGRAM_ID.ON_OFF:
						menuItemName = Program.languageMng.g11n_On + Program.languageMng.g11n_Off;
						icon = SW_Tool.Properties.Resources.buttonOnoff_55x16;
						break;
					case PROGRAM_ID.PULSE:
						menuItemName = Program.languageMng.g11n_Pulse;
						icon = SW_Tool.Properties.Resources.Pulse;
						break;
					case PROGRAM_ID.CYCLE:
						menuItemName = Program.languageMng.g11n_Cycle;
						icon = SW_Tool.Properties.Resources.Cycle;
						break;
					case PROGRAM_ID.OFF:
						menuItemName = Program.languageMng.g11n_Off;
						icon = SW_Tool.Properties.Resources.buttonOff;
						break;
					default:
						break;
				}

				if (!string.IsNullOrEmpty(menuItemName))
				{
					ToolStripMenuItem menuItem = null;
					ContextMenuStrip deleteStrip;
					deleteStrip = new ContextMenuStrip();
					deleteStrip.Font = new Font("Arial", 10);
					// The event number is appended here and read back as the third word by
					// EventRemove.
					menuItemName += " " + cellInfo.eventNum.ToString();
					// Each event gets its own submenu with a single delete entry wired to
					// EventRemove.
					deleteStrip.Items.Add(Program.languageMng.g11n_Delete + " " + menuItemName, SW_Tool.Properties.Resources.cancel, new EventHandler(Program.mainDialog.EventRemove));
					menuItem = new ToolStripMenuItem("  " + menuItemName + "...", icon);
					menuItem.DropDown = deleteStrip;
					menuItem.ImageScaling = ToolStripItemImageScaling.None;
					contextMenu.Items.Add(menuItem);
				}
			}

			// An empty cell gets a placeholder line instead of event items.
			if (cell.cellInfoList.Count == 0)
			{
				contextMenu.Items.Add("[" + Program.languageMng.g11n_NoEvents + "]");
			}
			contextMenu.Items.Add("-");

			contextMenu.Items.Add(newEvent);


			cell.ContextMenuStrip = contextMenu;
		}

		// Mono's DataGridView opens no cell's or row's ContextMenuStrip and takes a right-click as a
		// click too: the grids' mouse handlers open the menu here, and the graphs' click handlers
		// skip the click of a right-click.
		private bool rightClick;

		private void ShowContextMenuStrip(DataGridView grid, DataGridViewCellMouseEventArgs e)
		{
			// Set on every mouse event, so a left click clears a previous right click.
			rightClick = MouseButtons.Right == e.Button;
			DataGridViewCell cell = grid.Rows[e.RowIndex].Cells[e.ColumnIndex];
			// The cell's own menu is preferred and the row's is the fallback; the menu opens at
			// the screen cursor position.
			ContextMenuStrip menu = cell.ContextMenuStrip ?? cell.OwningRow.ContextMenuStrip;
			if (rightClick && menu != null)
			{
				menu.Show(Cursor.Position);
			}
		}

		private void TableLayoutPanel_SizeChanged(object sender, EventArgs e)
		{
			// Lays the tab's panel out again, as after a resize, so that its grids fill it.
			((TableLayoutPanel)sender).PerformLayout();
		}

		private void Dialog_MainDialog_SizeChanged(object sender, EventArgs e)
		{
			// Each grid that is scrolled horizontally is moved back by one pixel; a grid at offset
			// 0 is left as it is.
			if (weeklyTableDataGridView.HorizontalScrollingOffset != 0)
			{
				weeklyTableDataGridView.HorizontalScrollingOffset -= 1;
			}
			if (dataGridViewHolidayTable.HorizontalScrollingOffset != 0)
			{
				dataGridViewHolidayTable.HorizontalScrollingOffset -= 1;
			}
			if (annualTableDataGridView.HorizontalScrollingOffset != 0)
			{
				annualTableDataGridView.HorizontalScrollingOffset -= 1;
			}
			if (astroTableDataGridView.HorizontalScrollingOffset != 0)
			{
				astroTableDataGridView.HorizontalScrollingOffset -= 1;
			}
		}
	}
}
