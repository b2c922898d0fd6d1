/*
 * Wraps a running Excel application behind the shared OfficeLink base and keeps its own list of
 * workbooks, whose positions serve as document numbers. Open and NewDocument add workbooks to that
 * list and return their index. documentSelected turns an index back into a workbook and activates
 * it. Only the workbook active at construction and those opened or created through this object are
 * tracked. Quit closes every workbook in Excel without saving, then quits the application.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Office.Interop.Excel;

namespace LanveLio.OfficeLink
{
    public class ExcelLink: OfficeLink<Microsoft.Office.Interop.Excel.Application>
    {
        // For Excel
        private List<Microsoft.Office.Interop.Excel.Workbook> workbooks = new List<Microsoft.Office.Interop.Excel.Workbook>();
        /// <summary>
        /// Stays null until Open or the documentSelected setter assigns it. While it is null,
        /// documentSelected reads as -1 because IndexOf finds no match.
        /// </summary>
        private Microsoft.Office.Interop.Excel.Workbook selectedWorkbook = null;


        new public static ExcelLink GetActiveApplication()
        {
            // The cast throws if the base lookup returns an object that is not an ExcelLink.
            return (ExcelLink)OfficeLink<Microsoft.Office.Interop.Excel.Application>.GetActiveApplication("Excel.Application");
        }


        new public static ExcelLink GetInstance(Microsoft.Office.Interop.Excel.Application application)
        {
            return new ExcelLink(application);
        }

        private ExcelLink(Microsoft.Office.Interop.Excel.Application application): base(application)
        {
            base.currentApplication = OfficeApps.Excel;
            base.applicationName = "XLMain";

            // The already open workbook becomes document 0, but selectedWorkbook is left null, so
            // documentSelected stays -1 until something is selected.
            if (this.app.ActiveWorkbook != null)
            {
                workbooks.Add(this.app.ActiveWorkbook);
            }
        }

        #region Selection methods

        protected override object appSelection
        {
            get
            {
                return this.app.Selection;
            }
        }

        protected override bool appSelected
        {
            get
            {
                // Any non-null selection counts, whatever its type.
                if (this.app.Selection == null)
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
        }

        protected override string appSelectedText
        {
            get
            {
                object selection = this.app.Selection;
                if (selection is Range)
                {
                    Range selRange = (Range)(selection);
                    // Text is returned only when it comes back as a string; any other value yields
                    // null.
                    if (selRange.Text is string)
                    {
                        return (string)selRange.Text;
                    }
                    else
                    {
                        return null;
                    }
                }
                else if (selection is string)
                {
                    return (string)selection;
                }
                else
                {
                    return null;
                }
            }
            set
            {
                // Writes to the active cell, not the whole selection, and uses the R1C1 formula
                // property, so a value starting with "=" is entered as a formula.
                this.app.ActiveCell.FormulaR1C1 = value;
            }
        }

        protected override OfficeLinkRange appSelectedRange
        {
            get
            {
                OfficeLinkRange range = new OfficeLinkRange();
                return range;
            }
            set
            {
                return;
            }
        }

        #endregion

        #region Visibility Methods

        protected override bool appVisible
        {
            get
            {
                return this.app.Visible;
            }
            set
            {
                this.app.Visible = value;
            }
        }

        #endregion

        #region Selected Document Methods

        public override int documentSelected
        {
            get
            {
                return workbooks.IndexOf(this.selectedWorkbook);
            }
            set
            {
                // An index outside the list is ignored and the current selection is kept. For
                // example, with two tracked workbooks, both 2 and -1 do nothing.
                if (value < 0 || value >= workbooks.Count)
                {
                    return;
                }

                selectedWorkbook = workbooks[value];
                selectedWorkbook.Activate();
            }
        }

        #endregion

        #region Document Methods

        /// <summary>
        /// Open an existing document
        /// and return the document number
        /// </summary>
        /// <param name="filename">The file to open</param>
        public override int Open(string filename)
        {
            // The opened workbook is both tracked and selected, so the returned documentSelected
            // is its new index. For example, it returns 1 when one workbook was already tracked.
            Microsoft.Office.Interop.Excel.Workbook newWorkbook =this.app.Workbooks.Open(filename);
            workbooks.Add(newWorkbook);
            selectedWorkbook = newWorkbook;
            newWorkbook.Activate();
            return documentSelected;
        }

        #endregion

        /// <summary>
        /// Quit this instance of the app
        /// </summary>
        public override void Quit()
        {
            if (this.app == null)
            {
                return;
            }

            // Close the workbooks without saving the changes
            object SaveChanges = Microsoft.Office.Interop.Excel.XlSaveAction.xlDoNotSaveChanges;
            object OriginalFormat = System.Type.Missing;
            object RouteDocument = System.Type.Missing;

            // Goes through Excel's own Workbooks collection, so untracked workbooks are closed
            // too, and the tracked list is left unchanged.
            Microsoft.Office.Interop.Excel.Workbooks Documents = this.app.Workbooks;
            foreach (Microsoft.Office.Interop.Excel.Workbook workbook in Documents)
            {
                //Kill each document (workbook)
                workbook.Close(SaveChanges, OriginalFormat, RouteDocument);

            }

            //Kill the app instance
            this.app.Quit();
        }

        /// <summary>
        /// Create a new blank document, and return its number.
        /// </summary>
        public override int NewDocument()
        {
            if (this.app == null)
            {
                // -1 means there is no application to create a document in.
                return -1;
            }
            object Optional = System.Type.Missing;


            Microsoft.Office.Interop.Excel.Workbook newWorkbook = this.app.Workbooks.Add(Optional);

            // Unlike Open, this leaves selectedWorkbook unchanged.
            workbooks.Add(newWorkbook);
            return workbooks.IndexOf(newWorkbook);
        }

        public new static ExcelLink NewApplication()
        {
            // Creates a separate Excel instance that stays hidden until appVisible is set.
            Microsoft.Office.Interop.Excel.Application application = new ApplicationClass();

            application.Visible = false;

            return new ExcelLink(application);

        }

        public override int Copy()
        {
            // The old index is saved so it can be restored after the new workbook has been
            // selected to activate it.
            int oldSel = this.documentSelected;

            int newDoc = this.NewDocument();

            // Set the selected document in order to activate it

            this.documentSelected = newDoc;

            // If oldSel was -1, the setter ignores it, so the new workbook stays selected.
            this.documentSelected = oldSel;

            return newDoc;
        }
    }
}
