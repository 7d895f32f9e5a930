/*
 * A grid image cell that records which events a command uses and shows one icon that combines the
 * first two kinds of use. ImageAdd first calls AddImageToCell, which chooses the image from
 * iconsNum and the entries in cellInfoList. Only then does it append a new CellInfo, unless an
 * entry with the same event number and paint kind already exists. Remove clears the list, the
 * counter, the context menu and the painted flag, so the next ImageAdd starts again from the
 * single-icon case.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace SW_Tool
{
    /// <summary>
    /// Represenation of the events in the command-view
    /// </summary>
    class MyImageCell: DataGridViewImageCell
    {
        /// <summary>
        /// One entry per distinct pair of event number and paint kind; ImageAdd skips duplicates,
        /// so the count can be lower than the number of ImageAdd calls.
        /// </summary>
        internal List<CellInfo> cellInfoList;
        /// <summary>
        /// Counts every AddImageToCell call, duplicates included, and picks the image case: 0 gives
        /// a single icon, 1 a combined icon, 2 or more the group icon.
        /// </summary>
        internal int iconsNum;
        /// <summary>
        /// Remove resets this flag to false; while it is true the cell does not count as Empty,
        /// even with no entries.
        /// </summary>
        internal bool paintedCell = false;

        internal bool Empty
        {
            // True only when no usage is recorded and the flag is cleared.
            get { return ((cellInfoList.Count == 0)&&(!paintedCell)); }
        }

        public MyImageCell()
        {
            cellInfoList = new List<CellInfo>();
            iconsNum = 0;
        }

        /***********************************************
        * Adds image to the event according to the performed action
        * ********************************************/
        internal void ImageAdd(PAINT_ID pId, int eventNum, PROGRAM_ID progType)
        {
            //Add the new image
            AddImageToCell(pId);

            //Check wether the action was added before (on==>on will be removed and added when command already uses this event)
            bool alreadyExist = false;
            // A match needs both the event number and the paint kind, so the same event with
            // another kind gets its own entry.
            foreach (CellInfo call in cellInfoList)
            {
                if (call.eventNum == eventNum && call.pID == pId)
                {
                     alreadyExist = true;
                     break;
                }
            }

            //create a new entry in the cellInfoList for the repainting
            if (!alreadyExist)
            {
                // Example: ON for event 3, then PULSE for event 3, leaves two entries; a second ON
                // for event 3 adds nothing.
                cellInfoList.Add(new CellInfo(progType, pId, eventNum));
            }
        }

        /// <summary>
        /// Artificial nested cell for painting the Events Overview with multiple events used inside
        /// Inherited from the picture-cell ""System.Windows.Forms.DataGridViewImageCell"
        /// </summary>
        private void AddImageToCell(PAINT_ID pId)
        {
            // This runs before ImageAdd updates the list, so in case 1 the list still holds only
            // the entries from earlier calls.
            switch (this.iconsNum)
			{
                //1. Event used in the command
                case 0:
                    // A kind not listed here leaves Value unchanged, but iconsNum is still
                    // incremented below.
                    switch (pId)
                    {
                        case PAINT_ID.ON:
                            Value = SW_Tool.Properties.Resources.on_16x16;
                            break;
                        case PAINT_ID.OFF:
                            Value = SW_Tool.Properties.Resources.off_16x16;
                            break;
                        case PAINT_ID.PULSE:
                            Value = SW_Tool.Properties.Resources.Pulse;
                            break;
                        case PAINT_ID.CYCLE_ON:
                        case PAINT_ID.CYCLE_OFF:
                            Value = SW_Tool.Properties.Resources.Cycle;
                            break;
                        default:
                            break;
                    }
                    break;

                //2. Event used in the command
                case 1:
                    // The disk image stays as a fallback when no entry's kind matches a case
                    // below. Every entry is visited and the last match sets Value. Example: ON
                    // first, then PULSE, gives On_Pulse.
                    Value = SW_Tool.Properties.Resources.disk;
                    foreach (CellInfo iCall in cellInfoList)
                    {
                        // Previous curve is paintet in "cellInfoList[0]"
                        //New curve is added now
                        switch (iCall.pID)
                        {
                            case PAINT_ID.ON:
                                if (pId == PAINT_ID.CYCLE_OFF || pId == PAINT_ID.CYCLE_ON)
                                {
                                    Value = SW_Tool.Properties.Resources.On_Cycle;
                                }
                                else if (pId == PAINT_ID.PULSE)
                                {
                                    Value = SW_Tool.Properties.Resources.On_Pulse;
                                }
                                else if( pId == PAINT_ID.ON)
                                {
                                    Value = SW_Tool.Properties.Resources.On_On;
                                }
                                else if( pId == PAINT_ID.OFF)
                                {
                                    Value = SW_Tool.Properties.Resources.On_Off;
                                }
                                break;
                            case PAINT_ID.OFF:
                                if (pId == PAINT_ID.CYCLE_OFF || pId == PAINT_ID.CYCLE_ON)
                                {
                                    Value = SW_Tool.Properties.Resources.Off_Cycle;
                                }
                                else if( pId == PAINT_ID.PULSE)
                                {
                                    Value = SW_Tool.Properties.Resources.Off_Pulse;
                                }
                                else if( pId == PAINT_ID.ON)
                                {
                                    Value = SW_Tool.Properties.Resources.Off_On;
                                }
                                else if( pId == PAINT_ID.OFF)
                                {
                                    Value = SW_Tool.Properties.Resources.Off_Off;
                                }
                                break;
                            case PAINT_ID.PULSE:
                                if (pId == PAINT_ID.CYCLE_OFF || pId == PAINT_ID.CYCLE_ON)
                                {
                                    Value = SW_Tool.Properties.Resources.Pulse_Cycle;
                                }
                                else if( pId == PAINT_ID.PULSE)
                                {
                                    Value = SW_Tool.Properties.Resources.Pulse_Pulse;
                                }
                                else if( pId == PAINT_ID.ON)
                                {
                                    Value = SW_Tool.Properties.Resources.Pulse_On;
                                }
                                else if( pId == PAINT_ID.OFF)
                                {
                                    Value = SW_Tool.Properties.Resources.Pulse_Off;
                                }
                                break;
                            // CYCLE_ON and CYCLE_OFF map to the same images, both as the earlier
                            // kind and as the new kind.
                            case PAINT_ID.CYCLE_ON:
                            case PAINT_ID.CYCLE_OFF:
                                if (pId == PAINT_ID.CYCLE_OFF || pId == PAINT_ID.CYCLE_ON)
                                {
                                    Value = SW_Tool.Properties.Resources.Cycle_Cycle;
                                }
                                else if( pId == PAINT_ID.PULSE)
                                {
                                    Value = SW_Tool.Properties.Resources.Cycle_Pulse;
                                }
                                else if( pId == PAINT_ID.ON)
                                {
                                   Value = SW_Tool.Properties.Resources.Cycle_On;
                                }
                                else if( pId == PAINT_ID.OFF)
                                {
                                    Value = SW_Tool.Properties.Resources.Cycle_Off;
                                }
                                break;
                        }
                    }
                    break;
                default:
                    // The group image needs at least two stored entries. Example: ON for event 3
                    // added three times shows the on icon, then On_On, and the third call keeps
                    // On_On because the list holds one entry.
                    if (cellInfoList.Count > 1)
                    {
                        Value = SW_Tool.Properties.Resources.Favourites;
                    }
                    break;
			}
            //This image will be an overlapped image, so there are more than one events inside
            ++iconsNum;
        }

        /// <summary>
        /// Resets the cell to the transparent image and clears all recorded usage, so iconsNum and
        /// cellInfoList stay in step for the next ImageAdd.
        /// </summary>
        internal void Remove()
        {
            ContextMenuStrip = null;
            Value = SW_Tool.Properties.Resources.transparent_cell;
            paintedCell = false;
            cellInfoList.Clear();
            iconsNum = 0;
        }

        /// <summary>
        /// Container class for the Usage of the selected event
        ///     Wether this event is used, and if yes: which type of event is used
        /// </summary>
        internal class CellInfo
        {
            /// <summary>
            /// The program type is stored with each entry but plays no part in choosing the image.
            /// </summary>
            internal PROGRAM_ID progType;
            internal PAINT_ID pID;
            internal int eventNum;
            public CellInfo(PROGRAM_ID progType, PAINT_ID pID, int eventNum)
			{
                this.progType = progType;
                this.pID = pID;
                this.eventNum = eventNum;
			}
        }
    }
}
