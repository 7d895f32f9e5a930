/*
 * Prints a timer's switching programs as paged tables using System.Drawing. PrintAll draws a cover
 * page of project data first, then goes channel by channel through weekly, holiday, annual and
 * astro tables. PrintActualPage prints one kind for the channel set in ChannelToPrint. Each call
 * draws one page and returns true while more output remains. All drawing moves a shared vertical
 * cursor, _currentY, and page breaks resume from the stored channel, event position, program kind
 * and row counters, so one instance must be driven page by page in order. A grid header fills
 * _columnsWidth before the row and date-range methods read it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.Drawing;

namespace SW_Tool
{
    /// <summary>
    /// Holds the page layout and the resume state of one print run; EventManager must be assigned
    /// before any print call, because every page reads its event lists.
    /// </summary>
    class PrintProgram : System.Object
    {
        #region types

        /// <summary>
        /// Chooses the event list and table layout. PrintAll also uses it as the current step of
        /// its per-channel sequence, which runs Weekly, Holiday, Annual, Astro in that order rather
        /// than in the order of the numeric values.
        /// </summary>
        public enum ProgramType
        {
            Weekly = 0,
            Annual,
            Holiday,
            Astro
        }

        #endregion

        #region Constants

        /// <summary>
        /// Height of every table row, header row and date-range line. Some fit checks cast it to
        /// int and so count 17 units per row instead of 17.25.
        /// </summary>
        private const float ROWHEIGHT = 17.25f;

        /// <summary>
        /// Extra offset below the top margin when a background image was loaded, so content starts
        /// 120 units lower than on a page without one.
        /// </summary>
        private const float BACKGROUNDHEIGHT = 120.0f;

        #endregion

        #region Fields

        /// <summary>
        /// Null when loading failed in the constructor; then no background is drawn and content
        /// starts right at the top margin.
        /// </summary>
        private Image   _backgroundImage;
        private Event_Manager _eventMng;
        private PrintDocument _printDocument;
        private ProgramType _programType;
        /// <summary>
        /// Set once PrintAll has drawn the cover page, so only its first call produces the cover
        /// and returns at once.
        /// </summary>
        private bool _firstPagePrinted;
        /// <summary>
        /// Keeps the channel title from being drawn again while one channel's tables continue over
        /// several pages; cleared when the next channel begins.
        /// </summary>
        private bool _channelHeaderPrinted;
        /// <summary>
        /// Incremented at the start of every page drawn by either print method and shown in the
        /// footer.
        /// </summary>
        private int _pageNumber;
        /// <summary>
        /// When positive the footer reads "Page n/m"; PrintAll stores the last page number here
        /// once nothing is left to print.
        /// </summary>
        private int _pageCount;
        /// <summary>
        /// Vertical drawing cursor shared by all drawing methods; each draws at it and moves it
        /// down by the height it used.
        /// </summary>
        private float _currentY;
        /// <summary>
        /// Row counters per kind. Each is passed to EventGetNext, whose result plus one is printed
        /// in the first column; PrintAll resets all four when it moves to the next channel.
        /// </summary>
        private int _idxWeekly;
        private int _idxAnnual;
        private int _idxHoliday;
        private int _idxAstro;
        /// <summary>
        /// Assigned only in the constructor, where it is set to true, so each grid header draws
        /// _theGridTitleText above its rows.
        /// </summary>
        private bool _isWithTitle;
        private string _theTitleText;
        private Font _theTitleFont;
        private Color _theTitleColor;
        /// <summary>
        /// Built by PrintEvents as "channel title - program title" and drawn by the grid header
        /// methods above the table.
        /// </summary>
        private string _theGridTitleText;
        /// <summary>
        /// Page size and margins are copied once in the constructor from the document's
        /// DefaultPageSettings, so later changes to those settings are not seen by this instance.
        /// </summary>
        private int _pageWidth;
        private int _pageHeight;
        private int _leftMargin;
        private int _topMargin;
        private int _rightMargin;
        private int _bottomMargin;
        /// <summary>
        /// Widths of the current table's columns. Each grid header method refills it from its width
        /// table, and DrawRow and DrawRanges index it, so it must match the layout of the row being
        /// drawn.
        /// </summary>
        private List<float> _columnsWidth;
        /// <summary>
        /// Sum of _columnsWidth, used as the width of the background fill behind each row.
        /// </summary>
        private float _theDataGridViewWidth;
        /// <summary>
        /// One label per channel of the used timer; only its length is read, as the highest channel
        /// number, since channels are counted from 1.
        /// </summary>
        private string[] _channels;
        /// <summary>
        /// Channel being printed or resumed. Starting at 1 makes an all-channel run begin with the
        /// first channel; PrintEvents compares it with its channel argument to detect a table
        /// resumed after a page break.
        /// </summary>
        private int _actChannel = 1;
        /// <summary>
        /// Position in the current event list where the next page resumes a table; 0 means the next
        /// table starts at its first event.
        /// </summary>
        private int _actEvent;
        /// <summary>
        /// Title of the channel being printed: "CH n", with " - " and the configured name appended
        /// when channelNames has the key "CH n". Example: channel 2 named Garden gives "CH 2 -
        /// Garden".
        /// </summary>
        private string _channelName;
        /// <summary>
        /// Source of the weekly, holiday, annual and astro event lists; it has no default value.
        /// </summary>
        public Event_Manager EventManager
        {
            get { return _eventMng; }
            set { _eventMng = value; }
        }
        /// <summary>
        /// Besides the setter here, PrintAll writes it when the run ends.
        /// </summary>
        public int PageCount
        {
            get { return _pageCount; }
            set { _pageCount = value; }
        }
        /// <summary>
        /// Kind printed by PrintActualPage and the kind PrintAll starts its per-channel sequence
        /// with; PrintAll overwrites it as it advances through the kinds.
        /// </summary>
        public ProgramType ActualProgramType
        {
            set { _programType = value; }
        }
        /// <summary>
        /// Channel number used by PrintActualPage; for the annual kind, 0 means every channel that
        /// has annual events.
        /// </summary>
        public int ChannelToPrint
        {
            set { _channelToPrint = value;}
        }
        /// <summary>
        /// Country and city are printed only on the cover page and are empty strings unless set.
        /// </summary>
        public string Country
        {
            set { _country = value; }
        }
        public string City
        {
            set { _city = value; }
        }

        /// <summary>
        /// Widths of the 16 weekly columns as DrawWeeklyEvent fills them: number, event text,
        /// start, end, two pulse cells, two cycle cells, seven weekday flags and the daily flag;
        /// they add up to 760 units.
        /// </summary>
        private float[]     _columnWidthsWeekly = 
        { 	
              35, 
	          90, 
              60, 
              60, 
              50, 
              50, 
              50, 
              50, 
              35, 
              35, 
              35, 
              35, 
              35, 
              35, 
              35, 
              70, 
        };
        /// <summary>
        /// Weekly layout plus two 80-unit columns for the holiday start and end dates: 18 columns
        /// totalling 920 units, matching the 18 cells of DrawHolidayEvent.
        /// </summary>
        private float[] _columnWidthsHoliday = 
        { 	
              35, 
	          90, 
              60, 
              60, 
              50, 
              50, 
              50, 
              50,
              35, 
              35, 
              35, 
              35, 
              35, 
              35, 
              35,
              70,
              80,
              80
        };
        /// <summary>
        /// Weekly layout plus one 100-unit column for the single-day annual flag: 17 columns
        /// totalling 860 units, matching the 17 cells of DrawAnnualEvent.
        /// </summary>
        private float[] _columnWidthsAnnual = 
        { 	
              35, 
	          90, 
              60, 
              60, 
              50, 
              50, 
              50, 
              50, 
              35, 
              35, 
              35, 
              35, 
              35, 
              35, 
              35, 
              70,
              100,
        };
        /// <summary>
        /// Nine astro columns as DrawAstroEvent fills them: number, from, to, sunrise and sunset
        /// offsets, two night reduction times, and sunrise and sunset switching; they total 835
        /// units.
        /// </summary>
        private float[] _columnWidthsAstro = 
        { 	
              35, 
	          70, 
              70, 
              130, 
              130, 
              70,
              70,
              130,
              130,
        };
        private int _channelToPrint;
        /// <summary>
        /// Picks the fill of a row in DrawRow and DrawRanges; PrintEvents resets it to 0 at the
        /// start of each table.
        /// </summary>
        private int _currentRow;
        private string _country = String.Empty;
        private string _city = String.Empty;
        /// <summary>
        /// One CheckBox control, never shown, reused by DrawRow to paint every boolean cell.
        /// </summary>
        private CheckBox _cellCheckBox;

        #endregion

        #region Constructor

        /// <summary>
        /// Copies the page geometry from the document's default settings, tries to load the
        /// background image and builds one channel label per channel of the used timer.
        /// </summary>
        public PrintProgram(PrintDocument printDocument)
        {
            _printDocument = printDocument;

            // Any exception while loading, for example a missing or unreadable file, turns the
            // background off instead of stopping printing.
            try
            {
                _backgroundImage = Image.FromFile(Program.customizationPath + Program.configMng.printBackground);
            }
            catch
            {
                _backgroundImage = null;
            }

            _columnsWidth = new List<float>();

            // PaperSize is given upright, so in landscape its width and height are swapped.
            // Example: a paper size of 827 by 1169 gives a page 1169 wide and 827 high.
            if (_printDocument.DefaultPageSettings.Landscape)
            {
                _pageHeight = _printDocument.DefaultPageSettings.PaperSize.Width;
                _pageWidth = _printDocument.DefaultPageSettings.PaperSize.Height;
            }
            else
            {
                _pageWidth = _printDocument.DefaultPageSettings.PaperSize.Width;
                _pageHeight = _printDocument.DefaultPageSettings.PaperSize.Height;
            }
            _leftMargin = _printDocument.DefaultPageSettings.Margins.Left;
            _topMargin = _printDocument.DefaultPageSettings.Margins.Top;
            _rightMargin = _printDocument.DefaultPageSettings.Margins.Right;
            _bottomMargin = _printDocument.DefaultPageSettings.Margins.Bottom;

            // Title settings shared by all four grid header methods.
            _isWithTitle = true;
            _theTitleText = String.Empty;
            _theTitleFont = new Font("Arial", 10, FontStyle.Bold, GraphicsUnit.Point);
            _theTitleColor = Color.Black;

            _currentRow = 0;
            _cellCheckBox = new CheckBox();

            // Labels run from "CH 1" to "CH n"; their count bounds every channel loop in this
            // class.
            int nrOfChannels = Program.usedTimer.TotalChannels;
            _channels = new string[nrOfChannels];
            for (int i = 0; i < nrOfChannels; i++)
            {
                _channels[i] = String.Format("CH {0}", i + 1);
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Draws one page of the kind in ActualProgramType for ChannelToPrint. Returns true when
        /// the page filled and the table continues, false when it ended on this page. For the
        /// annual kind with channel 0 it walks all channels with annual events, starting each
        /// channel on a new page and resuming from _actChannel.
        /// </summary>
        public bool PrintActualPage(System.Drawing.Graphics gr, System.Drawing.Printing.PrintPageEventArgs e)
        {
            List<Event> fEvents;
            bool pageComplete = false;

            // The title is rebuilt on every page because the annual all-channel branch overwrites
            // it per channel.
            _channelName = String.Format("CH {0}", _channelToPrint);
            if (Program.configMng.channelNames.ContainsKey(String.Format("CH {0}", _channelToPrint)))
            {
                _channelName = _channelName + " - " + Program.configMng.channelNames[String.Format("CH {0}", _channelToPrint)];
            }

            // The image is stretched into the page inset by 20 units on each side.
            if (_backgroundImage != null)
            {
                if (_printDocument.DefaultPageSettings.Landscape)
                {
                    gr.DrawImage(_backgroundImage, new RectangleF(20, 20, (_pageWidth - 40), (_pageHeight - 40)));
                }
                else
                {
                    gr.DrawImage(_backgroundImage, new RectangleF(20, 20, (_pageWidth - 40), (_pageHeight - 40)));
                }
            }

            // Counted before anything else is drawn, so the footer shows this page's number.
            _pageNumber++;

            // The footer goes first, 10 units above the bottom margin; the cursor is then moved to
            // the top of the content area.
            _currentY = _pageHeight - _bottomMargin - 10;

            string pageText = String.Format("Page {0}", _pageNumber);
            // Example: page 3 of a 7-page run reads "Page 3/7"; while _pageCount is 0 it reads
            // "Page 3".
            if (_pageCount > 0) pageText = String.Format("Page {0}/{1}", _pageNumber, _pageCount);
            // No wrapping and no clipping, left-aligned in a band as wide as the space between the
            // side margins.
            StringFormat strFormat = new StringFormat();
            strFormat.Trimming = StringTrimming.Word;
            strFormat.FormatFlags = StringFormatFlags.NoWrap | StringFormatFlags.LineLimit | StringFormatFlags.NoClip;
            strFormat.Alignment = StringAlignment.Near;
            Font dataGridViewFont = new Font("Tahoma", 8, FontStyle.Regular, GraphicsUnit.Point);
            RectangleF cellBounds = new RectangleF(_leftMargin, _currentY, _pageWidth - _rightMargin - _leftMargin, gr.MeasureString(pageText, dataGridViewFont).Height);
            gr.DrawString(pageText, dataGridViewFont, new SolidBrush(Color.Black), cellBounds, strFormat);

            // Content starts at the top margin, or 120 units lower when a background image is
            // present.
            if (_backgroundImage == null)
            {
                _currentY = _topMargin;
            }
            else
            {
                _currentY = _topMargin + BACKGROUNDHEIGHT;
            }

            switch (_programType)
            {
                case ProgramType.Weekly:
                    // Setting _actChannel to the printed channel lets PrintEvents recognise a
                    // resumed table on the next page and redraw its header.
                    _actChannel = _channelToPrint;
                    // The localized tab caption becomes the program part of the grid title.
                    _theTitleText = Program.languageMng.mainDialog_weeklyTabPage;
                    // Only events whose channel list contains this channel are printed; FindAll
                    // keeps their order in the list.
                    fEvents = _eventMng.weeklyEvents.FindAll(x => x.channel.Contains(_channelToPrint));
                    pageComplete = PrintEvents(gr, e, _channelToPrint, fEvents);
                    if (pageComplete) return true;
                    break;
                case ProgramType.Holiday:
                    _actChannel = _channelToPrint;
                    _theTitleText = Program.languageMng.mainDialog_holidayTabPage;
                    fEvents = _eventMng.holidayEvents.FindAll(x => x.channel.Contains(_channelToPrint));
                    pageComplete = PrintEvents(gr, e, _channelToPrint, fEvents);
                    if (pageComplete) return true;
                    break;
                case ProgramType.Annual:
                    _theTitleText = Program.languageMng.mainDialog_annualTabPage;
                    // Channel 0 means all channels; the loop begins at _actChannel so a
                    // continuation page picks up the channel where the previous page stopped.
                    if (_channelToPrint == 0)
                    {
                        for (int ch = _actChannel; ch <= _channels.Count(); ch++)
                        {
                            // Channels without annual events are skipped without a title or an
                            // empty table.
                            if (ChannelHasAnnualEvents(ch))
                            {
                                _channelName = String.Format("CH {0}", ch);
                                if (Program.configMng.channelNames.ContainsKey(String.Format("CH {0}", ch)))
                                {
                                    _channelName = _channelName + " - " + Program.configMng.channelNames[String.Format("CH {0}", ch)];
                                }
                                // The channel title is drawn only on the first page of a channel.
                                if (!_channelHeaderPrinted)
                                {
                                    DrawChannelHeader(gr);
                                    _channelHeaderPrinted = true;
                                }
                                fEvents = _eventMng.annualEvents.FindAll(x => x.channel.Contains(ch));
                                pageComplete = PrintEvents(gr, e, ch, fEvents);
                                // The page filled inside this channel: _actChannel keeps it, so
                                // the next call resumes it, skips the title and lets PrintEvents
                                // redraw the grid header.
                                if (pageComplete)
                                {
                                    _actChannel = ch;
                                    return true;
                                }
                                else
                                {
                                    // The channel is finished: its row counter is cleared and the
                                    // next channel is selected. The page ends even if room
                                    // remains, so each channel starts on a new page. False ends
                                    // the run when no later channel has annual events.
                                    _idxAnnual = 0;
                                    _actChannel = ch + 1;
                                    _channelHeaderPrinted = false;
                                    if (RemainingChannelsHaveAnnualEvents(ch))
                                    {
                                        return true;
                                    }
                                    else
                                    {
                                        return false;
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        _actChannel = _channelToPrint;
                        fEvents = _eventMng.annualEvents.FindAll(x => x.channel.Contains(_channelToPrint));
                        pageComplete = PrintEvents(gr, e, _channelToPrint, fEvents);
                        if (pageComplete) return true;
                    }
                    break;
                case ProgramType.Astro:
                    _actChannel = _channelToPrint;
                    _theTitleText = Program.languageMng.mainDialog_astroTabPage;
                    fEvents = _eventMng.astroEvents.FindAll(x => x.channel.Contains(_channelToPrint));
                    pageComplete = PrintEvents(gr, e, _channelToPrint, fEvents);
                    if (pageComplete) return true;
                    break;
            }

            // Reached when the table ended on this page, or when no channel from _actChannel on
            // has annual events.
            return pageComplete;
        }

        /// <summary>
        /// Prints the whole program. The first call draws only the cover page. Each later call
        /// continues the per-channel sequence Weekly, Holiday, Annual, Astro where the previous
        /// page stopped. Returns true while pages remain; on the last page it also stores the page
        /// number in _pageCount.
        /// </summary>
        public bool PrintAll(System.Drawing.Graphics gr, System.Drawing.Printing.PrintPageEventArgs e)
        {
            List<Event> fEvents;
            bool pageComplete = false;

            // Background, page number and footer are drawn exactly as in PrintActualPage, so the
            // cover page gets them too.
            if (_backgroundImage != null)
            {
                if (_printDocument.DefaultPageSettings.Landscape)
                {
                    gr.DrawImage(_backgroundImage, new RectangleF(20, 20, (_pageWidth - 40), (_pageHeight - 40)));
                }
                else
                {
                    gr.DrawImage(_backgroundImage, new RectangleF(20, 20, (_pageWidth - 40), (_pageHeight - 40)));
                }
            }

            _pageNumber++;

            _currentY = _pageHeight - _bottomMargin - 10;

            string pageText = String.Format("Page {0}", _pageNumber);
            if (_pageCount > 0) pageText = String.Format("Page {0}/{1}", _pageNumber, _pageCount);
            StringFormat strFormat = new StringFormat();
            strFormat.Trimming = StringTrimming.Word;
            strFormat.FormatFlags = StringFormatFlags.NoWrap | StringFormatFlags.LineLimit | StringFormatFlags.NoClip;
            strFormat.Alignment = StringAlignment.Near;
            Font dataGridViewFont = new Font("Tahoma", 8, FontStyle.Regular, GraphicsUnit.Point);
            RectangleF cellBounds = new RectangleF(_leftMargin, _currentY, _pageWidth - _rightMargin - _leftMargin, gr.MeasureString(pageText, dataGridViewFont).Height);
            gr.DrawString(pageText, dataGridViewFont, new SolidBrush(Color.Black), cellBounds, strFormat);

            if (_backgroundImage == null)
            {
                _currentY = _topMargin;
            }
            else
            {
                _currentY = _topMargin + BACKGROUNDHEIGHT;
            }

            // The cover page is a page of its own; the tables start on the next call.
            if (!_firstPagePrinted)
            {
                PrintFirstPage(gr, e);
                _firstPagePrinted = true;
                return true;
            }

            // Resumes at the channel the last page stopped in; channels with no event of any kind
            // are skipped.
            for (int ch = _actChannel; ch <= _channels.Count(); ch++)
            {
                if (ChannelHasEvents(ch))
                {
                    _channelName = String.Format("CH {0}", ch);
                    if (Program.configMng.channelNames.ContainsKey(String.Format("CH {0}", ch)))
                    {
                        _channelName = _channelName + " - " + Program.configMng.channelNames[String.Format("CH {0}", ch)];
                    }
                    // The channel title is drawn once per channel, not again on its continuation
                    // pages.
                    if (!_channelHeaderPrinted)
                    {
                        DrawChannelHeader(gr);
                        _channelHeaderPrinted = true;
                    }
                    // _programType is both the kind being printed and the resume point. When a
                    // kind finishes with room left, it moves on to the next kind on the same page;
                    // a page break keeps the kind for the next call.
                    if (_programType == ProgramType.Weekly)
                    {
                        _theTitleText = Program.languageMng.mainDialog_weeklyTabPage;
                        fEvents = _eventMng.weeklyEvents.FindAll(x => x.channel.Contains(ch));
                        pageComplete = PrintEvents(gr, e, ch, fEvents);
                        if (pageComplete)
                        {
                            _actChannel = ch;
                            return true;
                        }
                        else
                        {
                            _programType = ProgramType.Holiday;
                        }
                    }
                    if (_programType == ProgramType.Holiday)
                    {
                        // Without a holiday tab this step just advances to Annual, so the holiday
                        // list is not printed.
                        if (Program.usedTimer.hasHolidayTab)
                        {
                            _theTitleText = Program.languageMng.mainDialog_holidayTabPage;
                            fEvents = _eventMng.holidayEvents.FindAll(x => x.channel.Contains(ch));
                            pageComplete = PrintEvents(gr, e, ch, fEvents);
                            if (pageComplete)
                            {
                                _actChannel = ch;
                                return true;
                            }
                        }
                        _programType = ProgramType.Annual;
                    }
                    if (_programType == ProgramType.Annual)
                    {
                        // Without an annual tab this step just advances to Astro.
                        if (Program.usedTimer.hasAnnualTab)
                        {
                            _theTitleText = Program.languageMng.mainDialog_annualTabPage;
                            fEvents = _eventMng.annualEvents.FindAll(x => x.channel.Contains(ch));
                            pageComplete = PrintEvents(gr, e, ch, fEvents);
                            if (pageComplete)
                            {
                                _actChannel = ch;
                                return true;
                            }
                        }
                        _programType = ProgramType.Astro;
                    }
                    if (_programType == ProgramType.Astro)
                    {
                        // Without an astro tab this step just wraps back to Weekly.
                        if (Program.usedTimer.hasAstroTab)
                        {
                            _theTitleText = Program.languageMng.mainDialog_astroTabPage;
                            fEvents = _eventMng.astroEvents.FindAll(x => x.channel.Contains(ch));
                            pageComplete = PrintEvents(gr, e, ch, fEvents);
                            if (pageComplete)
                            {
                                _actChannel = ch;
                                return true;
                            }
                        }
                        // Back to Weekly so the next channel starts its sequence with the first
                        // kind.
                        _programType = ProgramType.Weekly;
                    }

                    // Channel done: all row counters and the title flag are cleared for the next
                    // channel, and the page ends, so every channel begins on a new page.
                    _idxWeekly = 0;
                    _idxAnnual = 0;
                    _idxHoliday = 0;
                    _idxAstro = 0;
                    _actChannel = ch + 1;
                    _channelHeaderPrinted = false;
                    if (RemainingChannelsHaveEvents(ch))
                    {
                        return true;
                    }
                    else
                    {
                        // Nothing left: the total is recorded for later footers, and false reports
                        // the end of the run.
                        _pageCount = _pageNumber;
                        return false;
                    }
                }
            }

            // Reached only when no channel from _actChannel on has events, for example when there
            // is no event at all and the cover is the only page.
            _pageCount = _pageNumber;
            return false;
        }

        /// <summary>
        /// Draws _channelName in 18-point Arial at the left margin and moves the cursor 42 units
        /// down, leaving room before the first table.
        /// </summary>
        private void DrawChannelHeader(System.Drawing.Graphics gr)
        {
            Font boldFont = new Font("Arial", 18);
            Brush blackBrush = Brushes.Black;
            gr.DrawString(_channelName, boldFont, blackBrush, _leftMargin, _currentY);
            _currentY = _currentY + 42;
        }

        /// <summary>
        /// Draws the cover as label and value rows: labels at the left margin, values 300 units to
        /// the right, rows 80 units apart. Example with no background and a top margin of 100: rows
        /// at 100, 180, 260, 340, 420 and 500, and the city at 580.
        /// </summary>
        private void PrintFirstPage(Graphics gr, PrintPageEventArgs e)
        {
            Font boldFont = new Font("Arial", 18);
            Brush blackBrush = Brushes.Black;
            float theX = _leftMargin;

            gr.DrawString(Program.languageMng.print_ProjectName, boldFont, blackBrush, new PointF(theX, _currentY));
            theX = theX + 300;
            gr.DrawString(Program.configMng.projectName, boldFont, blackBrush, new PointF(theX, _currentY));

            _currentY = _currentY + 80;

            theX = _leftMargin;
            gr.DrawString(Program.languageMng.print_CreatedBy, boldFont, blackBrush, new PointF(theX, _currentY));
            theX = theX + 300;
            gr.DrawString(Program.configMng.creator, boldFont, blackBrush, new PointF(theX, _currentY));

            _currentY = _currentY + 80;

            theX = _leftMargin;
            gr.DrawString(Program.languageMng.print_CreatedAt, boldFont, blackBrush, new PointF(theX, _currentY));
            theX = theX + 300;
            // Short date in the current culture followed by a two-digit hour and minute, so 9:05
            // prints as "09:05".
            gr.DrawString(String.Format("{0}   {1:00}:{2:00}",Program.configMng.creationTime.ToShortDateString(),Program.configMng.creationTime.Hour,Program.configMng.creationTime.Minute), boldFont, blackBrush, new PointF(theX, _currentY));

            _currentY = _currentY + 80;

            theX = _leftMargin;
            gr.DrawString(Program.languageMng.print_LastChanged, boldFont, blackBrush, new PointF(theX, _currentY));
            theX = theX + 300;
            gr.DrawString(String.Format("{0}   {1:00}:{2:00}", Program.configMng.lastWriteTime.ToShortDateString(), Program.configMng.lastWriteTime.Hour, Program.configMng.lastWriteTime.Minute), boldFont, blackBrush, new PointF(theX, _currentY));

            _currentY = _currentY + 80;

            theX = _leftMargin;
            gr.DrawString(Program.languageMng.print_ProductName, boldFont, blackBrush, new PointF(theX, _currentY));
            theX = theX + 300;
            // The product row shows the used timer's ToString text.
            gr.DrawString(Program.usedTimer.ToString(), boldFont, blackBrush, new PointF(theX, _currentY));

            _currentY = _currentY + 80;

            theX = _leftMargin;
            gr.DrawString(Program.languageMng.mainDialog_groupBoxLocation, boldFont, blackBrush, new PointF(theX, _currentY));
            theX = theX + 300;
            gr.DrawString(_country, boldFont, blackBrush, new PointF(theX, _currentY));

            _currentY = _currentY + 80;

            // The city has no label; it sits in the value column one row below the country.
            gr.DrawString(_city, boldFont, blackBrush, new PointF(theX, _currentY));
        }

        /// <summary>
        /// Draws the events of one channel and kind from _actEvent on, until the list ends or the
        /// page is full. Returns true when the page is full and this table, or its start, must
        /// continue on the next page. Returns false when the table is complete or the list is
        /// empty, so the caller can continue with the next table on the same page.
        /// </summary>
        private bool PrintEvents(System.Drawing.Graphics gr, System.Drawing.Printing.PrintPageEventArgs e, int ch, List<Event> chEvents)
        {
            // An empty list draws nothing, not even a header, and lets the caller go on.
            if (chEvents.Count > 0)
            {
                _theGridTitleText = String.Format("{0} - {1}", _channelName, _theTitleText);

                bool noSpaceLeft = false;
                // Starting at _actEvent makes a table interrupted by a page end continue at its
                // first event not yet drawn.
                for (int i = _actEvent; i < chEvents.Count; i++)
                {
                    // A new table starts only when six rows fit below the cursor. Example: with a
                    // limit of 1169 − 100 − 100 = 969 and the cursor at 900, 900 + 6 × 17.25 =
                    // 1003.5 exceeds it, so true is returned and the whole table moves to the next
                    // page with _actEvent still 0.
                    if (i == 0)
                    {
                        if ((int)_currentY + ROWHEIGHT * 6 > _pageHeight - _topMargin - _bottomMargin)
                        {
                            return true;
                        }
                        else
                        {
                            // A 20-unit gap above the table. The kind picks the header, and for
                            // the DIGI timer weekly events use the holiday layout.
                            _currentY = _currentY + 20;
                            _columnsWidth.Clear();
                            _currentRow = 0;
                            switch (_programType)
                            {
                                case ProgramType.Weekly:
                                    if (Program.usedTimer.timerID == TIMER_ID.DIGI)
                                    {
                                        DrawHolidayGridHeader(gr);
                                    }
                                    else
                                    {
                                        DrawWeeklyGridHeader(gr);
                                    }
                                    break;
                                case ProgramType.Holiday:
                                    DrawHolidayGridHeader(gr);
                                    break;
                                case ProgramType.Annual:
                                    DrawAnnualGridHeader(gr);
                                    break;
                                case ProgramType.Astro:
                                    DrawAstroGridHeader(gr);
                                    break;
                            }

                        }
                    }

                    // The first row drawn on a continuation page gets the grid header again. This
                    // relies on _actChannel equalling the printed channel, which both print
                    // methods ensure before a table is resumed.
                    if (ch == _actChannel && i == _actEvent && i != 0)
                    {
                        switch (_programType)
                        {
                            case ProgramType.Weekly:
                                if (Program.usedTimer.timerID == TIMER_ID.DIGI)
                                {
                                    DrawHolidayGridHeader(gr);
                                }
                                else
                                {
                                    DrawWeeklyGridHeader(gr);
                                }
                                break;
                            case ProgramType.Holiday:
                                DrawHolidayGridHeader(gr);
                                break;
                            case ProgramType.Annual:
                                DrawAnnualGridHeader(gr);
                                break;
                            case ProgramType.Astro:
                                DrawAstroGridHeader(gr);
                                break;
                        }
                    }

                    // Each draw method numbers its row through its counter, which is advanced here
                    // only when the row was drawn, so a deferred annual row keeps its number for
                    // the next page.
                    switch (_programType)
                    {
                        case ProgramType.Weekly:
                            switch (Program.usedTimer.timerID)
                            {
                                case TIMER_ID.DIGI:
                                    noSpaceLeft = DrawHolidayEvent(gr, ch, chEvents[i]);
                                    if (!noSpaceLeft) 
                                        _idxWeekly++;
                                    break;
                                default:
                                    noSpaceLeft = DrawWeeklyEvent(gr, ch, chEvents[i]);
                                    if (!noSpaceLeft) 
                                        _idxWeekly++;
                                    break;
                            }
                            break;
                        case ProgramType.Holiday:
                            noSpaceLeft = DrawHolidayEvent(gr, ch, chEvents[i]);
                            if (!noSpaceLeft) _idxHoliday++;
                            break;
                        case ProgramType.Annual:
                            noSpaceLeft = DrawAnnualEvent(gr, ch, chEvents[i]);
                            if (!noSpaceLeft) _idxAnnual++;
                            break;
                        case ProgramType.Astro:
                            // Astro rows have no fit check of their own and always count as drawn.
                            DrawAstroEvent(gr, ch, chEvents[i]);
                            _idxAstro++;
                            break;
                    }

                    // The cursor also advances for a deferred row; that page ends right after.
                    _currentY = _currentY + ROWHEIGHT;

                    // An annual row that did not fit is remembered in _actEvent and drawn first on
                    // the next page.
                    if (noSpaceLeft)
                    {
                        _actEvent = i;
                        return true;
                    }
                    else
                    {
                        // The check follows the drawn row, so the last row on a page may reach up
                        // to one row height past the limit.
                        if ((int)_currentY > _pageHeight - _topMargin - _bottomMargin)
                        {
                            // Resume with the next row. After the last row the table is done and
                            // false is returned; a following table finds no room on this page.
                            if (i < chEvents.Count - 1)
                            {
                                _actEvent = i + 1;
                            }
                            else
                            {
                                _actEvent = 0;
                            }
                            return i < chEvents.Count - 1;
                        }
                    }
                    // After every row that leaves room the resume index is cleared. The header
                    // test above then fires only for the first row of a continued table, and a
                    // finished table leaves _actEvent at 0 for the next table.
                    _actEvent = 0;
                }
                return false;
            }
            return false;
        }

        /// <summary>
        /// Fills the nine astro cells from the event's first date range, offsets and switching
        /// types and draws them as one row. It reads dateRange[0], so the event needs at least one
        /// range.
        /// </summary>
        private void DrawAstroEvent(System.Drawing.Graphics gr, int ch, Event ev)
        {
            object[] rowData = new object[9];
            string theSign = string.Empty;

            _idxAstro = _eventMng.EventGetNext(ch, _idxAstro, _eventMng.astroEvents);

            rowData[0] = (_idxAstro + 1).ToString();
            // Dates print as day/month, e.g. 5 March as "05/03".
            rowData[1] = String.Format("{0:00}/{1:00}", ev.dateRange[0].from.Day, ev.dateRange[0].from.Month);
            rowData[2] = String.Format("{0:00}/{1:00}", ev.dateRange[0].to.Day, ev.dateRange[0].to.Month);

            // A zero offset shows no sign. Example: a 30-minute offset with sign "-" prints
            // "-00:30", and a zero offset prints "00:00".
            if (ev.sunriseOffset.TotalMilliseconds == 0)
                theSign = string.Empty;
            else
                theSign = ev.sunriseSign;

            rowData[3] = String.Format("{0}{1:00}:{2:00}"
                                       , theSign
                                       , ev.sunriseOffset.Hours
                                       , ev.sunriseOffset.Minutes);

            if (ev.sunsetOffset.TotalMilliseconds == 0)
                theSign = string.Empty;
            else
                theSign = ev.sunsetSign;

            rowData[4] = String.Format("{0}{1:00}:{2:00}"
                                       , theSign
                                       , ev.sunsetOffset.Hours
                                       , ev.sunsetOffset.Minutes);
            // With night reduction off, both of its cells show "----"; otherwise the off time
            // comes first, then the on time.
            if (ev.applyNightRedutionOn)
            {
                rowData[5] = String.Format("{0:00}:{1:00}", ev.nightRedutionOff.Hours, ev.nightRedutionOff.Minutes);
                rowData[6] = String.Format("{0:00}:{1:00}", ev.nightRedutionOn.Hours, ev.nightRedutionOn.Minutes);
            }
            else
            {
                rowData[5] = "----";
                rowData[6] = "----";
            }
            // PAINT_ID.ON shows the localized On text; any other value shows the Off text.
            if (ev.sunriseType == PAINT_ID.ON)
            {
                rowData[7] = Program.languageMng.g11n_On;
            }
            else
            {
                rowData[7] = Program.languageMng.g11n_Off;
            }
            if (ev.sunsetType == PAINT_ID.ON)
            {
                rowData[8] = Program.languageMng.g11n_On;
            }
            else
            {
                rowData[8] = Program.languageMng.g11n_Off;
            }

            DrawRow(gr, rowData);
        }

        /// <summary>
        /// Draws one row in the 18-column holiday layout and always reports it as drawn. For the
        /// DIGI timer it numbers the row through the weekly counter and list, because that timer's
        /// weekly events are printed in this layout; for other timers it uses the holiday counter
        /// and list.
        /// </summary>
        private bool DrawHolidayEvent(Graphics gr, int ch, Event ev)
        {
            int theIndex = 0;

            switch (Program.usedTimer.timerID)
            {
                case TIMER_ID.DIGI:
                    _idxWeekly = _eventMng.EventGetNext(ch, _idxWeekly, _eventMng.weeklyEvents);
                    theIndex = _idxWeekly;
                    break;
                default:
                    _idxHoliday = _eventMng.EventGetNext(ch, _idxHoliday, _eventMng.holidayEvents);
                    theIndex = _idxHoliday;
                    break;
            }

            object[] rowData = new object[18];

            // First column: the index from EventGetNext plus one. Second column: the event's own
            // text.
            rowData[0] = (theIndex + 1).ToString();
            rowData[1] = ev.ToString();
            // Columns 2 to 7 join two values of two digits each; for example a pulse of 0 days and
            // 2 hours gives "00:02".
            rowData[2] = String.Format("{0:00}:{1:00}", ev.startingHour, ev.startingMinute);
            rowData[3] = String.Format("{0:00}:{1:00}", ev.endingHour, ev.endingMinute);
            rowData[4] = String.Format("{0:00}:{1:00}", ev.pulseDay, ev.pulseHour);
            rowData[5] = String.Format("{0:00}:{1:00}", ev.pulseMinute, ev.pulseSecond);
            rowData[6] = String.Format("{0:00}:{1:00}", ev.cycleDay, ev.cycleHour);
            rowData[7] = String.Format("{0:00}:{1:00}", ev.cycleMinute, ev.cycleSecond);
            // The eight day cells default to unchecked. Each startingWeekday entry equal to 1
            // checks its cell from column 8 on, so the array may hold at most eight entries.
            rowData[8] = false;
            rowData[9] = false;
            rowData[10] = false;
            rowData[11] = false;
            rowData[12] = false;
            rowData[13] = false;
            rowData[14] = false;
            rowData[15] = false;
            int[] weekdays = ev.startingWeekday;
            for (int i = 0; i < weekdays.Length; i++)
            {
                rowData[8 + i] = weekdays[i] == 1 ? true : false;
            }
            rowData[16] = string.Empty;
            rowData[17] = string.Empty;
            // A holiday date prints only when both day and month are positive, as day.month. with
            // a trailing dot, e.g. 24 December gives "24.12."; otherwise the cell stays empty.
            if ((ev.holidayStartingDay > 0) && (ev.holidayStartingMonth > 0))
                rowData[16] = String.Format("{0:00}.{1:00}.", ev.holidayStartingDay, ev.holidayStartingMonth);
            if ((ev.holidayEndingDay > 0) && (ev.holidayEndingMonth > 0))
                rowData[17] = String.Format("{0:00}.{1:00}.", ev.holidayEndingDay, ev.holidayEndingMonth);
    

            DrawRow(gr, rowData);

            return false;
        }

        /// <summary>
        /// Draws one row in the 16-column weekly layout, numbered through the weekly counter, and
        /// always reports it as drawn; the cells match those of DrawHolidayEvent without the two
        /// holiday dates.
        /// </summary>
        private bool DrawWeeklyEvent(System.Drawing.Graphics gr, int ch, Event ev)
        {
            _idxWeekly = _eventMng.EventGetNext(ch, _idxWeekly, _eventMng.weeklyEvents);
            object[] rowData = new object[16];

            rowData[0] = (_idxWeekly + 1).ToString();
            rowData[1] = ev.ToString();
            rowData[2] = String.Format("{0:00}:{1:00}", ev.startingHour, ev.startingMinute);
            rowData[3] = String.Format("{0:00}:{1:00}", ev.endingHour, ev.endingMinute);
            rowData[4] = String.Format("{0:00}:{1:00}", ev.pulseDay, ev.pulseHour);
            rowData[5] = String.Format("{0:00}:{1:00}", ev.pulseMinute, ev.pulseSecond);
            rowData[6] = String.Format("{0:00}:{1:00}", ev.cycleDay, ev.cycleHour);
            rowData[7] = String.Format("{0:00}:{1:00}", ev.cycleMinute, ev.cycleSecond);
            rowData[8] = false;
            rowData[9] = false;
            rowData[10] = false;
            rowData[11] = false;
            rowData[12] = false;
            rowData[13] = false;
            rowData[14] = false;
            rowData[15] = false;
            int[] weekdays = ev.startingWeekday;
            for (int i = 0; i < weekdays.Length; i++)
            {
                rowData[8 + i] = weekdays[i] == 1 ? true : false;
            }
            DrawRow(gr, rowData);

            return false;
        }

        /// <summary>
        /// Draws one annual row and the lines of its date ranges when they fit. When they do not
        /// fit it returns true without drawing and without advancing the row counter, so
        /// PrintEvents carries the event to the next page.
        /// </summary>
        private bool DrawAnnualEvent(System.Drawing.Graphics gr, int ch, Event ev)
        {
            // Estimated height in rows: one with no ranges, otherwise two plus one for every six
            // ranges. Example: 7 ranges give 7 / 6 + 2 = 3 rows, checked as 3 × 17 = 51 units
            // below the cursor.
            int rowHeightFactor = 1;
            if (ev.dateRange.Count > 0)
            {
                rowHeightFactor = ((ev.dateRange.Count / 6) + 2);
            }

            if ((int)_currentY + (rowHeightFactor * (int)ROWHEIGHT) > _pageHeight - _topMargin - _bottomMargin)
            {
                return true;
            }

            // The counter moves only after the fit check, so a deferred event gets the same number
            // when it is printed on the next page.
            _idxAnnual = _eventMng.EventGetNext(ch, _idxAnnual, _eventMng.annualEvents);

            object[] rowData = new object[17];

            rowData[0] = (_idxAnnual + 1).ToString();
            rowData[1] = ev.ToString();
            rowData[2] = String.Format("{0:00}:{1:00}", ev.startingHour, ev.startingMinute);
            rowData[3] = String.Format("{0:00}:{1:00}", ev.endingHour, ev.endingMinute);
            rowData[4] = String.Format("{0:00}:{1:00}", ev.pulseDay, ev.pulseHour);
            rowData[5] = String.Format("{0:00}:{1:00}", ev.pulseMinute, ev.pulseSecond);
            rowData[6] = String.Format("{0:00}:{1:00}", ev.cycleDay, ev.cycleHour);
            rowData[7] = String.Format("{0:00}:{1:00}", ev.cycleMinute, ev.cycleSecond);
            rowData[8] = false;
            rowData[9] = false;
            rowData[10] = false;
            rowData[11] = false;
            rowData[12] = false;
            rowData[13] = false;
            rowData[14] = false;
            rowData[15] = false;
            int[] weekdays = ev.startingWeekday;
            for (int i = 0; i < weekdays.Length; i++)
            {
                rowData[8 + i] = weekdays[i] == 1 ? true : false;
            }
            // Column 16 is checked only for events of type PROGRAM_TYPE.SINGLEDAY_ANNUAL.
            rowData[16] = ev.type == PROGRAM_TYPE.SINGLEDAY_ANNUAL ? true : false;
            DrawRow(gr, rowData);
            // The ranges go directly below the row and move the cursor down themselves.
            DrawRanges(gr, ev.dateRange, ev.type);

            return false;
        }

        /// <summary>
        /// Writes an annual event's date ranges as text lines under its row. Each line has an empty
        /// first cell and one merged cell over the other columns, and the text wraps to a new line
        /// when the next range would pass the merged cell's right edge. On return _currentY is at
        /// the top of the last line; PrintEvents then adds one row.
        /// </summary>
        private void DrawRanges(System.Drawing.Graphics gr, List<DateRange> dateRanges, PROGRAM_TYPE programType)
        {
            // With no ranges nothing is drawn and the cursor stays on the event row.
            if (dateRanges.Count < 1)
            {
                return;
            }

            RectangleF cellBounds;
            float theX = _leftMargin;
            Pen cellPen = new Pen(Color.FromArgb(255, 160, 160, 160), 1);
            Color blackColor, whiteColor;
            SolidBrush blackBrush, alternateWhiteBrush, whiteBrush;
            StringFormat strFormat = new StringFormat();
            strFormat.Trimming = StringTrimming.Word;
            strFormat.FormatFlags = StringFormatFlags.NoWrap | StringFormatFlags.LineLimit;
            strFormat.Alignment = StringAlignment.Center;
            Font font = new Font("Arial", 10);

            blackColor = Color.Black;
            blackBrush = new SolidBrush(blackColor);
            whiteColor = Color.White;
            alternateWhiteBrush = new SolidBrush(whiteColor);
            whiteBrush = new SolidBrush(whiteColor);

            theX = _leftMargin;
            // The first line starts one row below the event row.
            _currentY = _currentY + ROWHEIGHT;
            cellBounds = new RectangleF(theX, _currentY, _theDataGridViewWidth, ROWHEIGHT);

            if (_currentRow % 2 == 0)
            {
                gr.FillRectangle(alternateWhiteBrush, cellBounds);
            }
            else
            {
                gr.FillRectangle(whiteBrush, cellBounds);
            }

            cellBounds = new RectangleF(theX, _currentY, _columnsWidth[0], ROWHEIGHT);
            gr.DrawRectangle(cellPen, theX, _currentY, _columnsWidth[0], ROWHEIGHT);

            // savedX is the first column's width and cellWidth the sum of the others, so the
            // merged cell ends at _leftMargin + savedX + cellWidth. With the annual widths that is
            // 35 + 825 = 860 units right of the margin.
            float savedX = _columnsWidth[0];
            float cellWidth = 0;
            for (int i = 1; i < _columnsWidth.Count; i++)
            {
                cellWidth +=_columnsWidth[i];
            }
            // Text starts inside the merged cell, right of the empty first column.
            theX = theX + _columnsWidth[0];
            gr.DrawRectangle(cellPen, theX, _currentY, cellWidth, ROWHEIGHT);
 
            for (int i = 0; i < dateRanges.Count; i++)
            {
                String dateRangeText = String.Empty;
                // A range whose two ends share day and month prints as one date. Only
                // SINGLEDAY_ANNUAL ranges carry a year.
                if (dateRanges[i].from.Day == dateRanges[i].to.Day && dateRanges[i].from.Month == dateRanges[i].to.Month)
                {
                    if (programType == PROGRAM_TYPE.SINGLEDAY_ANNUAL)
                    {
                        dateRangeText = String.Format("{0:00}.{1:00}.{2:00}", dateRanges[i].from.Day, dateRanges[i].from.Month, dateRanges[i].from.Year);
                    }
                    else
                    {
                        dateRangeText = String.Format("{0:00}.{1:00}.", dateRanges[i].from.Day, dateRanges[i].from.Month);
                    }
                }
                else
                {
                    if (programType == PROGRAM_TYPE.SINGLEDAY_ANNUAL)
                    {
                        // When both ends fall in the same year, the year is printed only once,
                        // after the end date.
                        if (dateRanges[i].from.Year == dateRanges[i].to.Year)
                        {
                            dateRangeText = String.Format("{0:00}.{1:00}.-{2:00}.{3:00}.{4:00}", dateRanges[i].from.Day, dateRanges[i].from.Month, dateRanges[i].to.Day, dateRanges[i].to.Month , dateRanges[i].to.Year);
                        }
                        else
                        {
                            dateRangeText = String.Format("{0:00}.{1:00}.{2:00}.-{3:00}.{4:00}.{5:00}", dateRanges[i].from.Day, dateRanges[i].from.Month, dateRanges[i].from.Year , dateRanges[i].to.Day, dateRanges[i].to.Month , dateRanges[i].to.Year );
                        }
                    }
                    else
                    {
                        // Other types print day.month. pairs without a year, e.g. 1 to 15 March as
                        // "01.03.-15.03.".
                        dateRangeText = String.Format("{0:00}.{1:00}.-{2:00}.{3:00}.", dateRanges[i].from.Day, dateRanges[i].from.Month, dateRanges[i].to.Day, dateRanges[i].to.Month);
                    }
                }
                // Ranges are separated by "/", with none after the last.
                if (i != dateRanges.Count - 1)
                {
                    dateRangeText = dateRangeText + "/";
                }

                float textWidth = gr.MeasureString(dateRangeText, font).Width;
                // Example: with theX at _leftMargin + 800 and a text 70 units wide, 870 passes the
                // edge at 860. A new line with its own two cells is drawn, and the text starts at
                // _leftMargin + 35.
                if ((int)theX + textWidth > _leftMargin + savedX + cellWidth)
                {
                    theX = _leftMargin;
                    _currentY = _currentY + ROWHEIGHT;
                    cellBounds = new RectangleF(theX, _currentY, _columnsWidth[0], ROWHEIGHT);
                    gr.DrawRectangle(cellPen, theX, _currentY, _columnsWidth[0], ROWHEIGHT);

                    theX = theX + _columnsWidth[0];
                    gr.DrawRectangle(cellPen, theX, _currentY, cellWidth, ROWHEIGHT);

                }
                cellBounds = new RectangleF(theX, _currentY, textWidth, ROWHEIGHT);
                // The text is drawn at the running X position, and the next range follows right
                // after its measured width.
                gr.DrawString(dateRangeText, font, blackBrush, new PointF(theX, _currentY));
                theX = theX + textWidth;

            }
        }

 
        /// <summary>
        /// Draws one table row at the cursor: a background over the full table width, then one cell
        /// per data entry with width _columnsWidth[i]. data therefore may not hold more entries
        /// than the current header loaded. Strings are centred, bools become a checkbox image, and
        /// any other value leaves only the cell border. The cursor is not moved here.
        /// </summary>
        private void DrawRow(System.Drawing.Graphics gr, object[] data)
        {
            RectangleF cellBounds;
            float theX, theWidth;
            Pen cellPen = new Pen(Color.FromArgb(255, 160, 160, 160), 1);
            Color blackColor, whiteColor;
            SolidBrush blackBrush, alternateWhiteBrush, whiteBrush;
            StringFormat strFormat = new StringFormat();
            strFormat.Trimming = StringTrimming.Word;
            strFormat.FormatFlags = StringFormatFlags.NoWrap | StringFormatFlags.LineLimit;
            strFormat.Alignment = StringAlignment.Center;
            Font font = new Font("Arial", 10);

            blackColor = Color.Black;
            blackBrush = new SolidBrush(blackColor);
            whiteColor = Color.White;
            alternateWhiteBrush = new SolidBrush(whiteColor);
            whiteBrush = new SolidBrush(whiteColor);

            theX = _leftMargin;
            cellBounds = new RectangleF(theX, _currentY, _theDataGridViewWidth, ROWHEIGHT);

            if (_currentRow % 2 == 0)
            {
                gr.FillRectangle(whiteBrush, cellBounds);
            }
            else
            {
                gr.FillRectangle(alternateWhiteBrush, cellBounds);
            }

            // Cells are laid out left to right from the left margin, each advancing X by its
            // width.
            for (int i = 0; i < data.Length; i++)
            {
                theWidth = _columnsWidth[i];
                cellBounds = new RectangleF(theX, _currentY, theWidth, ROWHEIGHT);
                if (data[i] is string)
                {
                    gr.DrawString((string)data[i], font, blackBrush, cellBounds, strFormat);
                }
                else if (data[i] is bool)
                {
                    // The checkbox is painted into a white bitmap the size of the cell and
                    // centred. Example: a 35 × 17.25 cell gives a 35 × 17 bitmap with the 14 × 14
                    // box at (10, 1), and the bitmap is placed 2 units below the cell top.
                    _cellCheckBox.Size = new Size(14, 14);
                    _cellCheckBox.Checked = (bool)data[i];
                    Bitmap b = new Bitmap((int)cellBounds.Width, (int)cellBounds.Height);
                    Graphics bg = Graphics.FromImage(b);
                    bg.FillRectangle(Brushes.White, new Rectangle(0, 0, b.Width, b.Height));

                    _cellCheckBox.DrawToBitmap(b, new Rectangle((b.Width - _cellCheckBox.Width) / 2, (b.Height - _cellCheckBox.Height) / 2, _cellCheckBox.Width, _cellCheckBox.Height));

                    gr.DrawImage(b, new Point((int)cellBounds.X, (int)cellBounds.Y + 2));
                    // The temporary bitmap and its Graphics are disposed for every boolean cell.
                    bg.Dispose();
                    b.Dispose();
                }
                // Every cell gets a grey border, whatever its content.
                gr.DrawRectangle(cellPen, theX, _currentY, theWidth, ROWHEIGHT);
                theX = theX + theWidth;
            }
            // The pen, brushes and font created for this row are disposed before returning.
            font.Dispose();
            cellPen.Dispose();
            blackBrush.Dispose();
            alternateWhiteBrush.Dispose();
            whiteBrush.Dispose();
        }

        /// <summary>
        /// Loads the weekly widths into _columnsWidth, then draws the grid title, a grouped header
        /// row and a per-column header row, moving the cursor down 28 + 2 × 17.25 = 62.5 units in
        /// all. It must run before DrawRow draws weekly rows, because DrawRow indexes these widths.
        /// </summary>
        private void DrawWeeklyGridHeader(System.Drawing.Graphics gr)
        {
            _theDataGridViewWidth = 0.0f;
            _columnsWidth.Clear();
            _theDataGridViewWidth = 0;
            for (int i = 0; i < _columnWidthsWeekly.Count(); i++)
            {
                _columnsWidth.Add(_columnWidthsWeekly[i]);
                _theDataGridViewWidth = _theDataGridViewWidth + _columnWidthsWeekly[i];
            }
            float theX = _leftMargin;

            // The title takes 28 units above the two header rows.
            if (_isWithTitle)
            {
                gr.DrawString(_theGridTitleText, _theTitleFont, new SolidBrush(_theTitleColor), theX, _currentY);
                _currentY = _currentY + 28;
            }

            RectangleF cellBounds;
            Color blackColor = Color.Black;
            SolidBrush blackBrush = new SolidBrush(blackColor);
            Color alternateGrayColor = Color.FromArgb(255, 217, 218, 219);
            SolidBrush alternateGrayBrush = new SolidBrush(alternateGrayColor);
            Pen cellPen = new Pen(Color.FromArgb(255, 160, 160, 160), 1);

            Font font = new Font("Arial", 10);
            StringFormat strFormat = new StringFormat();
            strFormat.Trimming = StringTrimming.Word;
            strFormat.FormatFlags = StringFormatFlags.NoWrap | StringFormatFlags.LineLimit | StringFormatFlags.NoClip;
            strFormat.Alignment = StringAlignment.Center;
 
            // Group cells span the columns below them: program over number and type (35 + 90 =
            // 125), start and end alone, pulse and cycle over two columns each, and days over the
            // eight day columns (7 × 35 + 70 = 315).
            float[] headerColumnWidths = new float[6];
            headerColumnWidths[0] = _columnsWidth[0] + _columnsWidth[1];
            headerColumnWidths[1] = _columnsWidth[2];
            headerColumnWidths[2] = _columnsWidth[3];
            headerColumnWidths[3] = _columnsWidth[4] + _columnsWidth[5];
            headerColumnWidths[4] = _columnsWidth[6] + _columnsWidth[7];
            headerColumnWidths[5] = _columnsWidth[8] + _columnsWidth[9] + _columnsWidth[10] + _columnsWidth[11]
                + _columnsWidth[12] + _columnsWidth[13] + _columnsWidth[14] + _columnsWidth[15];

            
            string[] headerTexts = new string[6];
            headerTexts[0] = Program.languageMng.mainDialog_ColumnProgram;
            headerTexts[1] = Program.languageMng.mainDialog_startTimeColumn;
            headerTexts[2] = Program.languageMng.mainDialog_timeEndColumn;
            headerTexts[3] = Program.languageMng.mainDialog_durationPulseColumn;
            headerTexts[4] = Program.languageMng.mainDialog_cyclePeriodColumn;
            headerTexts[5] = Program.languageMng.mainDialog_daysOfWeekColumn;

            // A grey band is filled across the full table width first, then each cell gets its
            // caption and border on top.
            cellBounds = new RectangleF(theX, _currentY, _theDataGridViewWidth, ROWHEIGHT);
            gr.FillRectangle(alternateGrayBrush, cellBounds);

            for (int i = 0; i < headerTexts.Count(); i++)
            {
                cellBounds = new RectangleF(theX, _currentY, headerColumnWidths[i], ROWHEIGHT);

                gr.DrawString(headerTexts[i], font, blackBrush, cellBounds, strFormat);
                gr.DrawRectangle(cellPen, theX, _currentY, headerColumnWidths[i], ROWHEIGHT);
                theX = theX + headerColumnWidths[i];

            }
            _currentY = _currentY + ROWHEIGHT;
            theX = _leftMargin;
            // One caption per column. The loop below walks _columnsWidth, so this array needs as
            // many entries as the width table.
            headerTexts = new string[16];
            headerTexts[0] = "#";
            headerTexts[1] = Program.languageMng.mainDialog_Event_type;
            headerTexts[2] = string.Format("{0}:{1}", Program.languageMng.mainDialog_pulseHourColumn, Program.languageMng.mainDialog_pulseMinuteColumn);
            headerTexts[3] = string.Format("{0}:{1}", Program.languageMng.mainDialog_pulseHourColumn, Program.languageMng.mainDialog_pulseMinuteColumn);
            headerTexts[4] = string.Format("{0}:{1}", Program.languageMng.mainDialog_ColumnPulseDay, Program.languageMng.mainDialog_pulseHourColumn);
            headerTexts[5] = string.Format("{0}:{1}", Program.languageMng.mainDialog_pulseMinuteColumn, Program.languageMng.mainDialog_pulseSecondColumn);
            headerTexts[6] = string.Format("{0}:{1}", Program.languageMng.mainDialog_ColumnPulseDay, Program.languageMng.mainDialog_pulseHourColumn);
            headerTexts[7] = string.Format("{0}:{1}", Program.languageMng.mainDialog_pulseMinuteColumn, Program.languageMng.mainDialog_pulseSecondColumn);
            headerTexts[8] = Program.languageMng.mainDialog_mondayColumn;
            headerTexts[9] = Program.languageMng.mainDialog_tuesdayColumn;
            headerTexts[10] = Program.languageMng.mainDialog_wednesdayColumn;
            headerTexts[11] = Program.languageMng.mainDialog_thursdayColumn;
            headerTexts[12] = Program.languageMng.mainDialog_fridayColumn;
            headerTexts[13] = Program.languageMng.mainDialog_saturdayColumn;
            headerTexts[14] = Program.languageMng.mainDialog_sundayColumn;
            headerTexts[15] = Program.languageMng.mainDialog_dailyColumn;

            cellBounds = new RectangleF(theX, _currentY, _theDataGridViewWidth, ROWHEIGHT);
            gr.FillRectangle(alternateGrayBrush, cellBounds);

            for (int i = 0; i < _columnsWidth.Count(); i++)
            {
                cellBounds = new RectangleF(theX, _currentY, _columnsWidth[i], ROWHEIGHT);

                gr.DrawString(headerTexts[i], font, blackBrush, cellBounds, strFormat);
                gr.DrawRectangle(cellPen, theX, _currentY, _columnsWidth[i], ROWHEIGHT);
                theX = theX + _columnsWidth[i];
            }

            _currentY = _currentY + ROWHEIGHT;
        }

        /// <summary>
        /// Same three-part header as the weekly one, over the 18 holiday widths, with an extra
        /// group over the two holiday date columns (80 + 80 = 160). Used for holiday tables and for
        /// weekly tables of the DIGI timer.
        /// </summary>
        private void DrawHolidayGridHeader(Graphics gr)
        {
            _theDataGridViewWidth = 0.0f;
            _columnsWidth.Clear();
            _theDataGridViewWidth = 0;
            for (int i = 0; i < _columnWidthsHoliday.Count(); i++)
            {
                _columnsWidth.Add(_columnWidthsHoliday[i]);
                _theDataGridViewWidth = _theDataGridViewWidth + _columnWidthsHoliday[i];
            }
            float theX = _leftMargin;

            if (_isWithTitle)
            {
                gr.DrawString(_theGridTitleText, _theTitleFont, new SolidBrush(_theTitleColor), theX, _currentY);
                _currentY = _currentY + 28;
            }

            RectangleF cellBounds;
            Color blackColor = Color.Black;
            SolidBrush blackBrush = new SolidBrush(blackColor);
            Color alternateGrayColor = Color.FromArgb(255, 217, 218, 219);
            SolidBrush alternateGrayBrush = new SolidBrush(alternateGrayColor);
            Pen cellPen = new Pen(Color.FromArgb(255, 160, 160, 160), 1);

            Font font = new Font("Arial", 10);
            StringFormat strFormat = new StringFormat();
            strFormat.Trimming = StringTrimming.Word;
            strFormat.FormatFlags = StringFormatFlags.NoWrap | StringFormatFlags.LineLimit | StringFormatFlags.NoClip;
            strFormat.Alignment = StringAlignment.Center;

            float[] headerColumnWidths = new float[7];
            headerColumnWidths[0] = _columnsWidth[0] + _columnsWidth[1];
            headerColumnWidths[1] = _columnsWidth[2];
            headerColumnWidths[2] = _columnsWidth[3];
            headerColumnWidths[3] = _columnsWidth[4] + _columnsWidth[5];
            headerColumnWidths[4] = _columnsWidth[6] + _columnsWidth[7];
            headerColumnWidths[5] = _columnsWidth[8] + _columnsWidth[9] + _columnsWidth[10] + _columnsWidth[11]
                + _columnsWidth[12] + _columnsWidth[13] + _columnsWidth[14] + _columnsWidth[15];
            headerColumnWidths[6] = _columnsWidth[16] + _columnsWidth[17];


            string[] headerTexts = new string[7];
            headerTexts[0] = Program.languageMng.mainDialog_ColumnProgram;
            headerTexts[1] = Program.languageMng.mainDialog_startTimeColumn;
            headerTexts[2] = Program.languageMng.mainDialog_timeEndColumn;
            headerTexts[3] = Program.languageMng.mainDialog_durationPulseColumn;
            headerTexts[4] = Program.languageMng.mainDialog_cyclePeriodColumn;
            headerTexts[5] = Program.languageMng.mainDialog_daysOfWeekColumn;
            // Group caption of the form "holidays (format)", joining the holidays label and the
            // day and month label.
            headerTexts[6] = string.Format("{0} ({1})", Program.languageMng.mainDialog_HolidaysButton, Program.languageMng.holidayDateRange_labelDayMonth) ;

            cellBounds = new RectangleF(theX, _currentY, _theDataGridViewWidth, ROWHEIGHT);
            gr.FillRectangle(alternateGrayBrush, cellBounds);

            for (int i = 0; i < headerTexts.Count(); i++)
            {
                cellBounds = new RectangleF(theX, _currentY, headerColumnWidths[i], ROWHEIGHT);

                gr.DrawString(headerTexts[i], font, blackBrush, cellBounds, strFormat);
                gr.DrawRectangle(cellPen, theX, _currentY, headerColumnWidths[i], ROWHEIGHT);
                theX = theX + headerColumnWidths[i];

            }
            _currentY = _currentY + ROWHEIGHT;


            theX = _leftMargin;
            headerTexts = new string[18];
            headerTexts[0] = "#";
            headerTexts[1] = Program.languageMng.mainDialog_Event_type;
            headerTexts[2] = string.Format("{0}:{1}", Program.languageMng.mainDialog_pulseHourColumn, Program.languageMng.mainDialog_pulseMinuteColumn);
            headerTexts[3] = string.Format("{0}:{1}", Program.languageMng.mainDialog_pulseHourColumn, Program.languageMng.mainDialog_pulseMinuteColumn);
            headerTexts[4] = string.Format("{0}:{1}", Program.languageMng.mainDialog_ColumnPulseDay, Program.languageMng.mainDialog_pulseHourColumn);
            headerTexts[5] = string.Format("{0}:{1}", Program.languageMng.mainDialog_pulseMinuteColumn, Program.languageMng.mainDialog_pulseSecondColumn);
            headerTexts[6] = string.Format("{0}:{1}", Program.languageMng.mainDialog_ColumnPulseDay, Program.languageMng.mainDialog_pulseHourColumn);
            headerTexts[7] = string.Format("{0}:{1}", Program.languageMng.mainDialog_pulseMinuteColumn, Program.languageMng.mainDialog_pulseSecondColumn);
            headerTexts[8] = Program.languageMng.mainDialog_mondayColumn;
            headerTexts[9] = Program.languageMng.mainDialog_tuesdayColumn;
            headerTexts[10] = Program.languageMng.mainDialog_wednesdayColumn;
            headerTexts[11] = Program.languageMng.mainDialog_thursdayColumn;
            headerTexts[12] = Program.languageMng.mainDialog_fridayColumn;
            headerTexts[13] = Program.languageMng.mainDialog_saturdayColumn;
            headerTexts[14] = Program.languageMng.mainDialog_sundayColumn;
            headerTexts[15] = Program.languageMng.mainDialog_dailyColumn;
            // The two date columns get their from and to captions and hold the dates
            // DrawHolidayEvent writes into cells 16 and 17.
            headerTexts[16] =  Program.languageMng.mainDialog_HolidayFrom;
            headerTexts[17] = Program.languageMng.mainDialog_HolidayTo;

            cellBounds = new RectangleF(theX, _currentY, _theDataGridViewWidth, ROWHEIGHT);
            gr.FillRectangle(alternateGrayBrush, cellBounds);

            for (int i = 0; i < _columnsWidth.Count(); i++)
            {
                cellBounds = new RectangleF(theX, _currentY, _columnsWidth[i], ROWHEIGHT);

                gr.DrawString(headerTexts[i], font, blackBrush, cellBounds, strFormat);
                gr.DrawRectangle(cellPen, theX, _currentY, _columnsWidth[i], ROWHEIGHT);
                theX = theX + _columnsWidth[i];
            }

            _currentY = _currentY + ROWHEIGHT;
        }

        /// <summary>
        /// Header for the 17 annual widths. The last group covers only the 100-unit column for the
        /// one-year flag, and the first group shows the group caption instead of the program
        /// caption.
        /// </summary>
        private void DrawAnnualGridHeader(System.Drawing.Graphics gr)
        {
            _theDataGridViewWidth = 0.0f;
            _columnsWidth.Clear();
            _theDataGridViewWidth = 0;
            for (int i = 0; i < _columnWidthsAnnual.Count(); i++)
            {
                _columnsWidth.Add(_columnWidthsAnnual[i]);
                _theDataGridViewWidth = _theDataGridViewWidth + _columnWidthsAnnual[i];
            }
            float theX = _leftMargin;

            if (_isWithTitle)
            {
                gr.DrawString(_theGridTitleText, _theTitleFont, new SolidBrush(_theTitleColor), theX, _currentY);
                _currentY = _currentY + 28;
            }

            RectangleF cellBounds;
            Color blackColor = Color.Black;
            SolidBrush blackBrush = new SolidBrush(blackColor);
            Color alternateGrayColor = Color.FromArgb(255, 217, 218, 219);
            SolidBrush alternateGrayBrush = new SolidBrush(alternateGrayColor);
            Pen cellPen = new Pen(Color.FromArgb(255, 160, 160, 160), 1);

            Font font = new Font("Arial", 10);
            StringFormat strFormat = new StringFormat();
            strFormat.Trimming = StringTrimming.Word;
            strFormat.FormatFlags = StringFormatFlags.NoWrap | StringFormatFlags.LineLimit | StringFormatFlags.NoClip;
            strFormat.Alignment = StringAlignment.Center;

            float[] headerColumnWidths = new float[7];
            headerColumnWidths[0] = _columnsWidth[0] + _columnsWidth[1];
            headerColumnWidths[1] = _columnsWidth[2];
            headerColumnWidths[2] = _columnsWidth[3];
            headerColumnWidths[3] = _columnsWidth[4] + _columnsWidth[5];
            headerColumnWidths[4] = _columnsWidth[6] + _columnsWidth[7];
            headerColumnWidths[5] = _columnsWidth[8] + _columnsWidth[9] + _columnsWidth[10] + _columnsWidth[11]
                + _columnsWidth[12] + _columnsWidth[13] + _columnsWidth[14] + _columnsWidth[15];
            headerColumnWidths[6] = _columnsWidth[16];

            string[] headerTexts = new string[7];
            headerTexts[0] = Program.languageMng.mainDialog_groupColumn;
            headerTexts[1] = Program.languageMng.mainDialog_startTimeColumn;
            headerTexts[2] = Program.languageMng.mainDialog_timeEndColumn;
            headerTexts[3] = Program.languageMng.mainDialog_durationPulseColumn;
            headerTexts[4] = Program.languageMng.mainDialog_cyclePeriodColumn;
            headerTexts[5] = Program.languageMng.mainDialog_daysOfWeekColumn;
            headerTexts[6] = Program.languageMng.mainDialog_ColumnOnlyThisYear;

            cellBounds = new RectangleF(theX, _currentY, _theDataGridViewWidth, ROWHEIGHT);
            gr.FillRectangle(alternateGrayBrush, cellBounds);

            for (int i = 0; i < headerTexts.Count(); i++)
            {
                cellBounds = new RectangleF(theX, _currentY, headerColumnWidths[i], ROWHEIGHT);

                gr.DrawString(headerTexts[i], font, blackBrush, cellBounds, strFormat);
                gr.DrawRectangle(cellPen, theX, _currentY, headerColumnWidths[i], ROWHEIGHT);
                theX = theX + headerColumnWidths[i];

            }
            _currentY = _currentY + ROWHEIGHT;


            theX = _leftMargin;
            headerTexts = new string[17];
            headerTexts[0] = "#";
            headerTexts[1] = Program.languageMng.mainDialog_Event_type;
            headerTexts[2] = string.Format("{0}:{1}", Program.languageMng.mainDialog_pulseHourColumn, Program.languageMng.mainDialog_pulseMinuteColumn);
            headerTexts[3] = string.Format("{0}:{1}", Program.languageMng.mainDialog_pulseHourColumn, Program.languageMng.mainDialog_pulseMinuteColumn);
            headerTexts[4] = string.Format("{0}:{1}", Program.languageMng.mainDialog_ColumnPulseDay, Program.languageMng.mainDialog_pulseHourColumn);
            headerTexts[5] = string.Format("{0}:{1}", Program.languageMng.mainDialog_pulseMinuteColumn, Program.languageMng.mainDialog_pulseSecondColumn);
            headerTexts[6] = string.Format("{0}:{1}", Program.languageMng.mainDialog_ColumnPulseDay, Program.languageMng.mainDialog_pulseHourColumn);
            headerTexts[7] = string.Format("{0}:{1}", Program.languageMng.mainDialog_pulseMinuteColumn, Program.languageMng.mainDialog_pulseSecondColumn);
            headerTexts[8] = Program.languageMng.mainDialog_mondayColumn;
            headerTexts[9] = Program.languageMng.mainDialog_tuesdayColumn;
            headerTexts[10] = Program.languageMng.mainDialog_wednesdayColumn;
            headerTexts[11] = Program.languageMng.mainDialog_thursdayColumn;
            headerTexts[12] = Program.languageMng.mainDialog_fridayColumn;
            headerTexts[13] = Program.languageMng.mainDialog_saturdayColumn;
            headerTexts[14] = Program.languageMng.mainDialog_sundayColumn;
            headerTexts[15] = Program.languageMng.mainDialog_dailyColumn;
            headerTexts[16] = Program.languageMng.mainDialog_ColumnOnlyYear;

            cellBounds = new RectangleF(theX, _currentY, _theDataGridViewWidth, ROWHEIGHT);
            gr.FillRectangle(alternateGrayBrush, cellBounds);

            for (int i = 0; i < _columnsWidth.Count(); i++)
            {
                cellBounds = new RectangleF(theX, _currentY, _columnsWidth[i], ROWHEIGHT);

                gr.DrawString(headerTexts[i], font, blackBrush, cellBounds, strFormat);
                gr.DrawRectangle(cellPen, theX, _currentY, _columnsWidth[i], ROWHEIGHT);
                theX = theX + _columnsWidth[i];
            }

            _currentY = _currentY + ROWHEIGHT;
        }

        /// <summary>
        /// Header for the nine astro columns. The grouped row leaves the number column blank and
        /// pairs the other eight into date range, offset, night reduction and program groups of
        /// 140, 260, 140 and 260 units.
        /// </summary>
        private void DrawAstroGridHeader(System.Drawing.Graphics gr)
        {
            _theDataGridViewWidth = 0.0f;
            _columnsWidth.Clear();
            _theDataGridViewWidth = 0;
            for (int i = 0; i < _columnWidthsAstro.Count(); i++)
            {
                _columnsWidth.Add(_columnWidthsAstro[i]);
                _theDataGridViewWidth = _theDataGridViewWidth + _columnWidthsAstro[i];
            }
            float theX = _leftMargin;

            if (_isWithTitle)
            {
                gr.DrawString(_theGridTitleText, _theTitleFont, new SolidBrush(_theTitleColor), theX, _currentY);
                _currentY = _currentY + 28;
            }

            RectangleF cellBounds;
            Color blackColor = Color.Black;
            SolidBrush blackBrush = new SolidBrush(blackColor);
            Color alternateGrayColor = Color.FromArgb(255, 217, 218, 219);
            SolidBrush alternateGrayBrush = new SolidBrush(alternateGrayColor);
            Pen cellPen = new Pen(Color.FromArgb(255, 160, 160, 160), 1);

            Font font = new Font("Arial", 10);
            StringFormat strFormat = new StringFormat();
            strFormat.Trimming = StringTrimming.Word;
            strFormat.FormatFlags = StringFormatFlags.NoWrap | StringFormatFlags.LineLimit | StringFormatFlags.NoClip;
            strFormat.Alignment = StringAlignment.Center;

            float[] headerColumnWidths = new float[5];
            headerColumnWidths[0] = _columnsWidth[0];
            headerColumnWidths[1] = _columnsWidth[1] + _columnsWidth[2];
            headerColumnWidths[2] = _columnsWidth[3] + _columnsWidth[4];
            headerColumnWidths[3] = _columnsWidth[5] + _columnsWidth[6];
            headerColumnWidths[4] = _columnsWidth[7] + _columnsWidth[8];

            string[] headerTexts = new string[5];
            headerTexts[0] = string.Empty;
            headerTexts[1] = Program.languageMng.mainDialog_ColumnDateR;
            headerTexts[2] = Program.languageMng.mainDialog_ColumnOffset;
            headerTexts[3] = Program.languageMng.mainDialog_ColumnNightOff;
            headerTexts[4] = Program.languageMng.mainDialog_ColumnProgram;

            cellBounds = new RectangleF(theX, _currentY, _theDataGridViewWidth, ROWHEIGHT);
            gr.FillRectangle(alternateGrayBrush, cellBounds);

            for (int i = 0; i < headerTexts.Count(); i++)
            {
                cellBounds = new RectangleF(theX, _currentY, headerColumnWidths[i], ROWHEIGHT);

                gr.DrawString(headerTexts[i], font, blackBrush, cellBounds, strFormat);
                gr.DrawRectangle(cellPen, theX, _currentY, headerColumnWidths[i], ROWHEIGHT);
                theX = theX + headerColumnWidths[i];

            }
            _currentY = _currentY + ROWHEIGHT;


            theX = _leftMargin;
            headerTexts = new string[9];
            headerTexts[0] = "#";
            headerTexts[1] = Program.languageMng.mainDialog_ColumnFrom;
            headerTexts[2] = Program.languageMng.mainDialog_ColumnTo;
            headerTexts[3] = Program.languageMng.mainDialog_ColumnSunrise;
            headerTexts[4] = Program.languageMng.mainDialog_ColumnSunset;
            headerTexts[5] = Program.languageMng.mainDialog_nigthOffPeriodOffColumn;
            headerTexts[6] = Program.languageMng.mainDialog_nigthOffPeriodOnColumn;
            // The sunrise and sunset captions appear twice: under the offset group and under the
            // program group.
            headerTexts[7] = Program.languageMng.mainDialog_ColumnSunrise;
            headerTexts[8] = Program.languageMng.mainDialog_ColumnSunset;

            cellBounds = new RectangleF(theX, _currentY, _theDataGridViewWidth, ROWHEIGHT);
            gr.FillRectangle(alternateGrayBrush, cellBounds);

            for (int i = 0; i < _columnsWidth.Count(); i++)
            {
                cellBounds = new RectangleF(theX, _currentY, _columnsWidth[i], ROWHEIGHT);

                gr.DrawString(headerTexts[i], font, blackBrush, cellBounds, strFormat);
                gr.DrawRectangle(cellPen, theX, _currentY, _columnsWidth[i], ROWHEIGHT);
                theX = theX + _columnsWidth[i];
            }

            _currentY = _currentY + ROWHEIGHT;
        }

        /// <summary>
        /// True when any of the four lists holds an event for the channel, whether or not the timer
        /// has the matching tab.
        /// </summary>
        private bool ChannelHasEvents(int ch)
        {
            int eventCount = _eventMng.weeklyEvents.FindAll(x => x.channel.Contains(ch)).Count() +
                            _eventMng.holidayEvents.FindAll(x => x.channel.Contains(ch)).Count() +
                            _eventMng.annualEvents.FindAll(x => x.channel.Contains(ch)).Count() +
                            _eventMng.astroEvents.FindAll(x => x.channel.Contains(ch)).Count();
            return eventCount > 0;
        }

        /// <summary>
        /// Checks every channel after actCh up to the last one; PrintAll uses the result to decide
        /// whether another page follows.
        /// </summary>
        private bool RemainingChannelsHaveEvents(int actCh)
        {
            bool remaining = false;
            for (int ch = actCh + 1; ch <= _channels.Count(); ch++)
            {
                if (ChannelHasEvents(ch)) remaining = true;
            }
            return remaining;
        }
        /// <summary>
        /// True when the annual list holds at least one event for the channel; used by the
        /// all-channel annual run.
        /// </summary>
        private bool ChannelHasAnnualEvents(int ch)
        {
            int eventCount = _eventMng.annualEvents.FindAll(x => x.channel.Contains(ch)).Count();
            return eventCount > 0;
        }

        /// <summary>
        /// Checks every channel after ch for annual events, deciding whether the annual run needs
        /// another page.
        /// </summary>
        private bool RemainingChannelsHaveAnnualEvents(int ch)
        {
            bool remaining = false;
            for (int i = ch + 1; i <= _channels.Count(); i++)
            {
                if (ChannelHasAnnualEvents(i)) remaining = true;
            }
            return remaining;
        }
        #endregion
    }
}
