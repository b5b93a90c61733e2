/*
 * Copies a .docx template, swaps placeholder paragraphs in its main XML part for escaped text
 * paragraphs, and can then convert the result to PDF with soffice. CreatePAProviderLetter maps
 * each placeholder name to the lines that replace it, then edits word/document.xml inside the zip
 * in place. Paragraph builds both the search text and every replacement, so a placeholder is
 * replaced only where the template holds it as exactly that one-run paragraph.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Security;

namespace iToothSharedCode
{
    /// <summary>Writes the iTooth letters as .docx from the templates that ship with the programs.</summary>
    public static class WordDocCreator
    {
        public const string PAProviderTemplate = "PAProviderLetter.docx";

        /// <summary>The list with its repeats removed, in the order first seen.</summary>
        public static ArrayList MakeArUnique(ArrayList arList)
        {
            // Contains compares with Equals, so boxed values that are equal count as repeats; for
            // example [3,1,3,2,1] gives [3,1,2].
            ArrayList arUnique = new ArrayList();
            foreach (object xVal in arList)
            {
                if (!arUnique.Contains(xVal))
                {
                    arUnique.Add(xVal);
                }
            }
            return arUnique;
        }

        /// <summary>
        /// The pre-authorisation letter to the provider: A_fileName.docx in the save folder, and with pdf also A_fileName.pdf.
        /// arProvDetails: title, name of practice, "Practice Number: n", four address lines, postal code, practice name, number.
        /// arClaimDetails: date, member number, dependant name, dependant number, practice number, pre-auth number, scheme, option.
        /// arClaimList: nine values a treatment line. arErrors: "code|description".
        /// </summary>
        public static void CreatePAProviderLetter(ArrayList arProvDetails, ArrayList arClaimDetails, ArrayList arClaimList, ArrayList arErrors, string xFileName,
            bool xInHospital, bool xBenefit, bool xPDF, string strTemplateFolder, string strSaveFolder)
        {
            // Both folders are resolved relative to the application's base directory, and
            // CreateDirectory does nothing if the save folder already exists.
            string xSaveFolder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, strSaveFolder);
            string xDocument = Path.Combine(xSaveFolder, "A_" + xFileName + ".docx");
            Directory.CreateDirectory(xSaveFolder);
            // The template is copied over any existing file, so running again with the same
            // xFileName overwrites the earlier letter.
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, strTemplateFolder, PAProviderTemplate), xDocument, true);

            List<string> xLines = new List<string>();
            // Treatment values are taken nine at a time and a trailing group of fewer than nine is
            // skipped; for example 20 items give two lines and drop the last two.
            for (int i = 0; i + 8 < arClaimList.Count; i += 9)
            {
                // Format index 0 is never referenced, so the first of each nine values does not
                // appear in the line.
                xLines.Add(string.Format("{1}  Tariff {2}  Teeth {3}  Units {4}  ICD10 {5}  Amount {6}  Benefit {7}  {8}",
                    arClaimList.GetRange(i, 9).ToArray()));
            }
            // Provider takes items 1 to 7, leaving out the title and the final items, and indexing
            // throws unless arProvDetails and arClaimDetails each hold at least eight items; each
            // error "code|description" becomes "code - description".
            Dictionary<string, IEnumerable<object>> xFields = new Dictionary<string, IEnumerable<object>>
            {
                { "Provider", new[] { arProvDetails[1], arProvDetails[2], arProvDetails[3], arProvDetails[4], arProvDetails[5], arProvDetails[6], arProvDetails[7] } },
                { "Claim", new object[] { "Date: " + arClaimDetails[0], "Member number: " + arClaimDetails[1], "Patient: " + arClaimDetails[2] + " (" + arClaimDetails[3] + ")",
                    "Practice number: " + arClaimDetails[4], "Pre-authorisation number: " + arClaimDetails[5], "Scheme: " + arClaimDetails[6], "Option: " + arClaimDetails[7] } },
                { "Lines", xLines },
                { "Errors", arErrors.Cast<object>().Select(xErr => xErr.ToString().Replace("|", " - ")) },
                { "InHospital", new[] { xInHospital ? "In hospital procedure: Yes" : "In hospital procedure: No" } },
                { "Benefit", new[] { xBenefit ? "A benefit is given for this treatment." : "No benefit is given for this treatment." } },
            };

            // Update mode edits the copied file in place, and disposing the archive writes the
            // changes back.
            using (ZipArchive xZip = ZipFile.Open(xDocument, ZipArchiveMode.Update))
            {
                ZipArchiveEntry xEntry = xZip.GetEntry("word/document.xml");
                string xXml;
                using (StreamReader xReader = new StreamReader(xEntry.Open()))
                {
                    xXml = xReader.ReadToEnd();
                }
                foreach (KeyValuePair<string, IEnumerable<object>> xField in xFields)
                {
                    // Each placeholder paragraph becomes one paragraph per value, with empty and
                    // null values dropped because Convert.ToString of null gives an empty string;
                    // an empty list removes the placeholder entirely.
                    xXml = xXml.Replace(Paragraph("{" + xField.Key + "}"),
                        string.Concat(xField.Value.Select(xVal => Convert.ToString(xVal)).Where(xVal => xVal != "").Select(Paragraph)));
                }
                // The entry is deleted and recreated rather than written over, so a shorter
                // document leaves none of the old bytes behind.
                xEntry.Delete();
                using (StreamWriter xWriter = new StreamWriter(xZip.CreateEntry("word/document.xml").Open()))
                {
                    xWriter.Write(xXml);
                }
            }

            if (xPDF)
            {
                // With shell execute off, soffice is found through PATH, and it writes the PDF
                // with the document's base name into the save folder.
                ProcessStartInfo xStart = new ProcessStartInfo("soffice", "--headless --convert-to pdf --outdir \"" + xSaveFolder + "\" \"" + xDocument + "\"");
                xStart.UseShellExecute = false;
                using (Process xProcess = Process.Start(xStart))
                {
                    // Waiting means the PDF exists when the method returns if conversion
                    // succeeded; the exit code is not read.
                    xProcess.WaitForExit();
                }
            }
        }

        private static string Paragraph(string xText)
        {
            // Escape turns XML special characters into entities, so values cannot break the
            // markup, and placeholders go through the same escaping so that search and replacement
            // text match.
            return "<w:p><w:r><w:t xml:space=\"preserve\">" + SecurityElement.Escape(xText) + "</w:t></w:r></w:p>";
        }
    }
}
