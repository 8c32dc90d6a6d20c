/*
 * Drives Acrobat through COM automation, with the first argument choosing the action. "check" only
 * creates the application object, "open" shows a password-protected document at a given 1-based
 * page, and "print" strips unlisted pages before invoking the Print menu command. A failed open
 * exits with code 1, and a COM error exits with code 2.
 */
using Acrobat;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

namespace AcrobatUtil {
    class Program {
        static void Main(string[] args) {
            try {
                // With no arguments this throws IndexOutOfRangeException, which the COMException
                // handler does not catch.
                string action = args[0];
                if (action == "check") {
                    CAcroApp AcroApp = new AcroAppClass();
                } else if (action == "open") {
                    string document = args[1];
                    string password = args[2];
                    // Page numbers arrive 1-based, so "3" becomes GoTo(2).
                    int page = int.Parse(args[3]);
                    CAcroApp AcroApp = new AcroAppClass();
                    CAcroAVDoc AcroAVDoc = new AcroAVDocClass();
                    if (AcroAVDoc.Open(document, password)) {
                        AcroAVDoc.BringToFront();

                        CAcroAVPageView AcroAVPageView = AcroAVDoc.GetAVPageView() as CAcroAVPageView;
                        AcroAVPageView.GoTo(page - 1);

                        AcroApp.Show();
                    } else {
                        // Code 1 separates a refused open from COM failures, which exit with 2.
                        Environment.Exit(1);
                    }
                } else if (action == "print") {
                    string document = args[1];
                    string password = args[2];
                    // Expects comma-separated 1-based page numbers; an empty entry such as in
                    // "1,,3" makes int.Parse throw.
                    string[] pages = args[3].Split(',');
                    List<int> pages_to_print = new List<int>();
                    foreach (string page in pages) {
                        pages_to_print.Add(int.Parse(page));
                    }
                    CAcroAVDoc AcroAVDoc = new AcroAVDocClass();

                    if (AcroAVDoc.Open(document, password)) {
                        AcroAVDoc.BringToFront();

                        CAcroPDDoc AcroPDDoc = AcroAVDoc.GetPDDoc() as CAcroPDDoc;
                        // Walking backwards keeps the lower indexes valid after each deletion. For
                        // four pages and "1,3", indexes 3 and 1 are deleted.
                        for (int page = AcroPDDoc.GetNumPages() - 1; page >= 0; page--) {
                            if (!pages_to_print.Contains(page + 1)) {
                                AcroPDDoc.DeletePages(page, page);
                            }
                        }

                        AcroAppClass AcroApp = new AcroAppClass();
                        AcroApp.MenuItemExecute("Print");

                        AcroAVDoc.Close(1);
                        AcroApp.Exit();
                    } else {
                        Environment.Exit(1);
                    }
                }
            } catch (COMException exception) {
                Console.WriteLine(exception.Message);
                Console.WriteLine(exception.StackTrace);
                Environment.Exit(2);
            }
        }
    }
}
