using System;
using System.IO;
using System.Linq;
using RadioReport;
using System.Windows;
using System.Threading;

using Word = Microsoft.Office.Interop.Word;
using Excel = Microsoft.Office.Interop.Excel;


namespace RadioReportMaker
{
    internal partial class FCC_WLAN2G_SISO : ReportBase
    {

        /// <summary>
        /// OCB 테이블 복사
        /// </summary>
        /// <param name="range"></param>
        /// <param name="rowStart"></param>
        /// <param name="rowEnd"></param>
        /// <param name="colStart"></param> 
        /// <param name="colEnd"></param>
        private void CopyOCBTable(Microsoft.Office.Interop.Word.Range range, string sheetName, int rowStart, int rowEnd, string colStart, string colEnd, int hideStart, int hideEnd, double cellWidth, bool drawTable)
        {
            Microsoft.Office.Interop.Excel._Worksheet OCBSheet = this.ExcelWorkbook.Sheets[sheetName];
            try
            {
                OCBSheet.Unprotect("300328");

                if (drawTable)
                {
                    // The pause gives Excel time to settle before the border formatting is
                    // applied.
                    System.Threading.Thread.Sleep(1000);
                    var a1 = string.Format("{0}{1}", colStart, rowStart);
                    var a2 = string.Format("{0}{1}", colEnd, rowEnd);
                    OCBSheet.Range[a1, a2].Borders.LineStyle = Excel.XlLineStyle.xlContinuous;
                }

                // The column width set here decides how wide the pasted table is in Word.
                OCBSheet.Columns[colStart + ":" + colEnd].ColumnWidth = cellWidth;
                // Rows hideStart to hideEnd are hidden so that they are left out of the copied
                // range.
                OCBSheet.Rows[hideStart + ":" + hideEnd].EntireRow.Hidden = true;
                Microsoft.Office.Interop.Excel.Range ocbRange = OCBSheet.Range[OCBSheet.Cells[rowStart, colStart], OCBSheet.Cells[rowEnd, colEnd]];

                ocbRange.Copy(Type.Missing);
                // The paste goes to the selection, so the target range has to be selected first.
                range.Select();
                range.Paste();
            }
            catch (Exception)
            {
                //Thread 슬리프를 걸어서 다시 실행시키는게 DPR(PDF 파일 프린트되는 현상) 때문에 예외가 나는것을 막을 수 있다. 

                try
                {
                    // The second attempt repeats every step from the start after a pause, because
                    // Office can throw while it is busy printing. A second failure is logged and
                    // thrown to the caller.
                    System.Threading.Thread.Sleep(1000);
                    //OCB Copy
                    OCBSheet.Unprotect("300328");

                    if (drawTable)
                    {
                        System.Threading.Thread.Sleep(1000);
                        var a1 = string.Format("{0}{1}", colStart, rowStart);
                        var a2 = string.Format("{0}{1}", colEnd, rowEnd);
                        OCBSheet.Range[a1, a2].Borders.LineStyle = Excel.XlLineStyle.xlContinuous;
                    }

                    OCBSheet.Columns[colStart + ":" + colEnd].ColumnWidth = cellWidth;
                    OCBSheet.Rows[hideStart + ":" + hideEnd].EntireRow.Hidden = true;
                    Microsoft.Office.Interop.Excel.Range ocbRange = OCBSheet.Range[OCBSheet.Cells[rowStart, colStart], OCBSheet.Cells[rowEnd, colEnd]];

                    ocbRange.Copy(Type.Missing);
                    range.Select();
                    range.Paste();
                }
                catch (Exception ex)
                {
                    LogError("-----" + ex.ToString());
                    throw;
                }
            }
        }


        /// <summary>
        /// 파일 경로에 해당하는 모든 사진 삽입
        /// </summary>
        /// <param name="dirPath"></param>
        /// <returns></returns>
        private int PastePictureInDirectory(string dirPath, int imgIdx, string BookMark)
        {
            // ... Get info on the directory.
            DirectoryInfo info = new DirectoryInfo(dirPath);
            // Pictures are placed in GetFiles order, and each file takes the next numbered
            // bookmark, for example BookMark "Photo" with imgIdx 3 fills Photo3, Photo4 and so on.
            // Returns the next unused index, or -1 as soon as a bookmark is not found.
            foreach (FileInfo file in info.GetFiles())
            {
                // Thumbs.db is skipped so it does not take up a numbered bookmark.
                if (file.Name == "Thumbs.db")
                    continue;

                string path = dirPath + @"\" + file.Name; //사진 경로
                LogDebug("Picture path : " + path);
                Microsoft.Office.Interop.Word.Range rangePicture = GetBookMarkRange(BookMark + imgIdx.ToString());

                // Returning here leaves the rest of the files uninserted and drops the count of
                // pictures already placed.
                if (rangePicture == null)
                    return -1;

                rangePicture.InlineShapes.AddPicture(path, ref missing, ref missing, ref missing);
                imgIdx++;
            }
            return imgIdx;
        }
    }
}
