// Stands in for Adobe Acrobat's COM type library, which can't run here:
// documents are read with PdfPig and never written, and printing writes to standard output.
using System;
using System.Collections.Generic;
using System.Linq;
using UglyToad.PdfPig;

namespace Acrobat {
    public interface CAcroApp {
        void Show();
    }

    public interface CAcroAVDoc {
        bool Open(string document, string password);
        void BringToFront();
        object GetAVPageView();
        object GetPDDoc();
        void Close(int noSave);
    }

    public interface CAcroAVPageView {
        void GoTo(int page);
    }

    public interface CAcroPDDoc {
        int GetNumPages();
        void DeletePages(int first, int last);
    }

    public class AcroAppClass : CAcroApp {
        internal static AcroAVDocClass Front;

        public void Show() {
            Console.WriteLine(Front.Document + ", page " + (Front.Page + 1));
        }

        /// <summary>
        /// Menu items other than Print do nothing in this stub, unlike Acrobat, which runs the
        /// named item.
        /// </summary>
        public void MenuItemExecute(string menuItem) {
            if (menuItem == "Print") {
                Console.WriteLine("Printed " + Front.Document + ", pages " + string.Join(",", Front.Pages));
            }
        }

        /// <summary>
        /// Does nothing in this stub, unlike Acrobat, where Exit closes the application.
        /// </summary>
        public void Exit() {
        }
    }

    public class AcroAVDocClass : CAcroAVDoc, CAcroAVPageView, CAcroPDDoc {
        internal string Document;
        internal int Page;
        internal List<int> Pages;

        public bool Open(string document, string password) {
            try {
                using (PdfDocument pdf = PdfDocument.Open(document, new ParsingOptions { Password = password })) {
                    Pages = Enumerable.Range(1, pdf.NumberOfPages).ToList();
                }
            } catch (Exception) {
                return false;
            }
            Document = document;
            return true;
        }

        public void BringToFront() {
            AcroAppClass.Front = this;
        }

        public object GetAVPageView() {
            return this;
        }

        public object GetPDDoc() {
            return this;
        }

        /// <summary>
        /// Keeps the document open and ignores noSave in this stub, unlike Acrobat, which closes
        /// the document.
        /// </summary>
        public void Close(int noSave) {
        }

        public void GoTo(int page) {
            Page = page;
        }

        public int GetNumPages() {
            return Pages.Count;
        }

        public void DeletePages(int first, int last) {
            Pages.RemoveRange(first, last - first + 1);
        }
    }
}
