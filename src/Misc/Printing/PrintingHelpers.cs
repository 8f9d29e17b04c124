/*
 * Decides whether a printer writes to a file rather than to paper by looking its name up in a
 * fixed table of known file printers. The same table supplies the extension of the output file.
 */
using System.Collections.Generic;
using System.Drawing.Printing;

namespace Misc.Printing
{
    public static class PrintingHelpers
    {
        public static Dictionary<string, string> GetKnownFilePrinters()
        {
            // A new dictionary is built on each call with the default case-sensitive string
            // comparison, so printer names must match exactly.
            return new Dictionary<string, string>() 
            {
                { "Adobe PDF", "pdf" },
                { "Microsoft Print to PDF", "pdf" },
                { "Microsoft Office Document Image Writer", "tiff" },
                { "Microsoft XPS Document Writer", "xps" }
            };
        }
        public static bool PrintsToFile(PrinterSettings settings, out string extension)
        {
            extension = null;
            var d = GetKnownFilePrinters();
            bool result = d.ContainsKey(settings.PrinterName);
            extension = result ? d[settings.PrinterName] : null;
            return result;
        }

        public static bool PrintsToFile(PrinterSettings settings)
        {
            string dummy;
            return PrintsToFile(settings, out dummy);
        }


        /// <param name="sExt">out PrinterExtension</param>
        public static bool DefaultPrinterPrintsToFile(out string sExt)
        {
            // A new PrintDocument carries the default printer's settings; it is disposed once the
            // lookup returns.
            using(var pd = new PrintDocument())
            {
                return PrintsToFile(pd.PrinterSettings, out sExt);
            }
        }


    }
}
