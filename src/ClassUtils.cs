/*
 * Static helpers for a Windows Forms program. They turn decimal text into doubles, split separated
 * text into fields, fill list controls and grids from that text and write grid contents back out
 * as text, check simple field formats, and draw grids as tables on PDF pages with PdfSharp. Most
 * of the parsing goes through GetNextChampByRef, which returns one field and the index where the
 * next one starts; callers loop until that index reaches the text length. On a decoding error the
 * method shows a message built from Globals.getLibelle and returns at once, and whatever it has
 * already filled stays in place. The PDF methods draw on the caller's page graphics and add pages
 * to the document as rows reach the page height.
 */
using System;
using System.Collections;
using System.IO;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using PdfSharp;
using PdfSharp.Pdf;
using PdfSharp.Drawing;

namespace EvnoTo
{
	internal class ClassUtils
	{
		 /// <summary>
		 /// Reads "12.5" or "12,5" as a double: the integer part, then the fraction digits divided
		 /// by 10 once per digit. Example "3,25": it becomes "3/25", val 3, dec 25, lnDec 2,
		 /// fraction 0.25, result 3.25. Example "-1.5": val -1, negatif true, result -1 - 0.5 =
		 /// -1.5. With no separator the integer alone is returned. Anything after a second
		 /// separator is ignored, so "1.2.3" reads as 1.2. A part that is not an integer shows the
		 /// decoding message and returns 0, and so does empty text.
		 /// </summary>
		 static public double  doubleParse(string str)
		{
			int val = 0;
            int dec = 0;
            int lnDec = 0 ;

			// Both decimal marks are mapped to '/' so either one splits the text the same way, and
			// a '/' already in the input splits it too.
			ReplaceCharInString(ref str, '.', '/');
			ReplaceCharInString(ref str, ',', '/');
			string sChamp = "";
            int indDepNew = 0 ;
            int indDep = 0;
			int ret = GetNextChampByRef (ref str, "/", indDep, out sChamp, out indDepNew);
			if (ret != 1)
			{
				MessageBox.Show (Globals.getLibelle ("ID_LIB_MESSAGE_ERREUR_DECODAGE"));
				return 0;
			}
			indDep = indDepNew;
			try
			{
				val = int.Parse (sChamp) ;
			}
			catch
			{
				MessageBox.Show (Globals.getLibelle ("ID_LIB_MESSAGE_ERREUR_DECODAGE"));
				return 0;
			}
			// "-0" parses to 0, so the sign is read from the text; the fraction takes the same sign.
			bool negatif = sChamp.Trim().StartsWith("-");
			// For "3" the next start (2) is past the length, so this call fails and the integer is
			// returned. For "3." the start equals the length, so an empty fraction comes back,
			// fails to parse and gives the message with 0.
			ret = GetNextChampByRef (ref str, "/", indDep, out sChamp, out indDepNew);
			if (ret != 1)
			{
				return val;
			}
			indDep = indDepNew;
			try
			{
                dec = int.Parse(sChamp);
			}
			catch
			{
				MessageBox.Show (Globals.getLibelle ("ID_LIB_MESSAGE_ERREUR_DECODAGE"));
				return 0;
			}
			// The fraction's text length is used, not its digit count as a number, so leading
			// zeros count: "1.05" gives dec 5 divided by 10 twice, which is 0.05.
			lnDec = sChamp.Length;
			double retVal = 0;
			try
			{
				if (lnDec > 0) 
				{
					retVal = dec;
					for (int i=0 ; i < lnDec ; i++)
					{
						retVal = retVal / 10;
					}
				}
				retVal = negatif ? val - retVal : val + retVal ;
			}
			catch
			{
			}

			// A fraction that failed to add (retVal left at 0) falls below the integer part in size
			// here, so this test reports it as a decoding error instead of returning a truncated value.
			if (Math.Abs(retVal) < Math.Abs(val) - 0.00001)
			{
				MessageBox.Show (Globals.getLibelle ("ID_LIB_MESSAGE_ERREUR_DECODAGE"));
				return 0;
			}
			return retVal;
        }

		/// <summary>
		/// Copies the string into a char array, swaps every match and builds a new string that
		/// replaces the caller's. If anything throws, for example on a null string, the reference
		/// is left unchanged.
		/// </summary>
		public static void  ReplaceCharInString(ref string str, char charToReplace, char newChar)
		{
			try
			{
				char[] str_aux = str.ToCharArray();
                int i;
                for (i = 0; i < str.Length; i++)
				{
					if (str_aux[i] == charToReplace)
						str_aux[i] = newChar;
				}
				str = new string(str_aux);
			}
			catch
			{
			}
		}
        
       
		

		/// <summary>
		/// Returns in sChamp the text from indDep up to the next s_sep, or to the end when no
		/// separator follows, and sets indDepNew to indDep + field length + 1, one character past
		/// the field. It returns 1 on success and -1 when the start is beyond the text or Substring
		/// throws. Example on "a/bc": start 0 gives "a" and next 2; start 2 gives "bc" and next 5;
		/// start 5 gives -1.
		/// </summary>
		public static int GetNextChampByRef(ref string str, string s_sep, int indDep, out string sChamp, out int indDepNew)
		{
			sChamp = "";
			// Only a start strictly beyond the length fails. A start equal to the length returns
			// an empty field with success, which is how "x/" yields a trailing empty field for
			// callers that ask for it.
			if (indDep > str.Length)
			{
				indDepNew = indDep + 1;
				return -1;
			}
			try
			{
				int ind = str.IndexOf(s_sep, indDep);
				if (ind == -1)
				{
					sChamp = str.Substring(indDep, str.Length - indDep);
				}
				else
				{
					sChamp = str.Substring(indDep, ind - indDep);
				}
				indDepNew = indDep + sChamp.Length + 1;
			}
			catch
			{
				indDepNew = indDep + 1;
				return -1;
			}
			return 1;
        }
        /// <summary>
        /// Returns 1 when the file exists and 0 when it doesn't. It shows a message and returns -1
        /// only if the existence check throws.
        /// </summary>
        public static int FichierExiste(string fileName)
        {
            try
            {
                if (File.Exists(fileName))
                {
                    return 1;
                }
                else
                {
                    return 0;
                }
            } 
            catch
            {
                MessageBox.Show("Probleme de repertoire de communication");
                return -1;
            }
        }
        /// <summary>
        /// Supression physique du fichier sur le HD 
        /// </summary>
        /// <param name="strFileName">Nom du fichier</param>
        public static int DeleteFile(string strFileName)
        {
            // A blank or whitespace-only name and a file that is not there both return 1 without
            // doing anything. The method returns -1 only when the delete throws.
            if (strFileName.Trim().Length > 0)
            {
                try
                {
                    FileInfo objFileInfo = new FileInfo(strFileName);
                    if (objFileInfo.Exists != false)
                    {
                        objFileInfo.Delete();
                    }
                }
                catch
                {
                    //fuite silencieuse pour defaut de suppression de fichier
                    return -1;
                }
            }
            return 1;
        }
        
		/// <summary>
		/// Clears the list, then splits liste on sep1 into records and each record on sep2 into an
		/// id and a value, adding one libelle per record. Example: "1=A;2=B" with ";" and "=" gives
		/// (1,A) and (2,B). A record without sep2, and likewise empty liste, fails on its value:
		/// the message is shown and the records parsed so far stay in the list.
		/// </summary>
		public static void  FillArrayListLibelle(ref ArrayList myArrayList, string sep1, string sep2, ref string liste)
		{
			myArrayList.Clear();
			int indDep;
			int indDepNew;
            int ret;
			int lnListe = liste.Length;
			indDep = 0;
			try
			{
				do
				{
					libelle lib = new libelle();
					string str;
					ret = GetNextChampByRef(ref liste, sep1, indDep, out str, out indDepNew);
					if (ret != 1)
					{
						MessageBox.Show(Globals.getLibelle("ID_LIB_MESSAGE_ERREUR_DECODAGE"));
						return ;
					}
					// Each record is parsed from its own start, independently of the position in
					// liste.
					int indDep2 = 0;
					int indDepNew2;
					ret = GetNextChampByRef(ref str, sep2, indDep2, out lib.id, out indDepNew2);
					if (ret != 1)
					{
						MessageBox.Show(Globals.getLibelle("ID_LIB_MESSAGE_ERREUR_DECODAGE"));
						return ;
					}
					indDep2 = indDepNew2;
					// Only the id and the value are read, so any text after a second sep2 in a
					// record is dropped.
					ret = GetNextChampByRef(ref str, sep2, indDep2, out lib.value, out indDepNew2);
					if (ret != 1)
					{
						MessageBox.Show(Globals.getLibelle("ID_LIB_MESSAGE_ERREUR_DECODAGE"));
						return ;
					}
					indDep2 = indDepNew2;
					myArrayList.Add(lib);
					// The loop stops once the next start reaches the length, so a trailing sep1 as
					// in "1=A;" (next start 4, length 4) adds no empty record.
					indDep = indDepNew;
				}while (indDep < lnListe);
			}
			catch
			{
			}
        }

		/// <summary>
		/// Clears the items and adds each sep-separated field as a string. Because the loop is
		/// do-while, empty liste still adds one empty item. "a;b;" gives a and b, while ";a" gives
		/// an empty item followed by a.
		/// </summary>
		public static void  FillListBox(ref ListBox myListBox, string sep, ref string liste)
		{
			myListBox.Items.Clear();
			int indDep;
			int indDepNew;
            int ret;
			int lnListe = liste.Length;
			indDep = 0;
			try
			{
				do
				{
					string str;
					ret = GetNextChampByRef(ref liste, sep, indDep, out str, out indDepNew);
					if (ret != 1)
					{
						MessageBox.Show(Globals.getLibelle("ID_LIB_MESSAGE_ERREUR_DECODAGE"));
						return ;
					}
					myListBox.Items.Add(str);
					indDep = indDepNew;
				}while (indDep < lnListe);
			}
			catch
			{
			}
        }

		/// <summary>
		/// Splits the text exactly like FillListBox, but fills a ComboBox.
		/// </summary>
		public static void  FillCombo(ref ComboBox myComboBox, string sep, ref string liste)
		{
			myComboBox.Items.Clear();
			int indDep;
			int indDepNew;
            int ret;
			int lnListe = liste.Length;
			indDep = 0;
			try
			{
				do
				{
					string str;
					ret = GetNextChampByRef(ref liste, sep, indDep, out str, out indDepNew);
					if (ret != 1)
					{
						MessageBox.Show(Globals.getLibelle("ID_LIB_MESSAGE_ERREUR_DECODAGE"));
						return ;
					}
					myComboBox.Items.Add(str);
					indDep = indDepNew;
				}while (indDep < lnListe);
			}
			catch
			{
			}
        }

		/// <summary>
		/// Width becomes the sum of (column width + 1) plus the narrowest column's width, capped at
		/// widthMax. Height becomes the sum of row heights with the first row counted twice, capped
		/// at heigthMax. Example: columns 50 and 30 give 51 + 31 + 30 = 112; rows 20, 20, 20 give
		/// 80. When either bound is 20 or less nothing is resized.
		/// </summary>
		public static void  FitSizeGridToContent(ref DataGridView dataGrid, int widthMax, int heigthMax)
		{
			if (widthMax <= 20) //pour gerer l"affichage des fusions
				return ;
			if (heigthMax <= 20) //pour gerer l"affichage des fusions
				return ;
			
			int minWidth = 99999;
			int widthTmp = 0;
			int heigthTmp = 0;

			//recalcul width
			for (int iCol=0; iCol < dataGrid.ColumnCount; iCol++)
			{
                try
                {
                    widthTmp += dataGrid.Columns[iCol].Width + 1;
                    if (dataGrid.Columns[iCol].Width < minWidth)
                        minWidth = (dataGrid.Columns[iCol].Width);
                }
                catch
                {
                }
			}
            // With no columns the minimum stays 99999, so the width ends up as widthMax.
            widthTmp += minWidth;
			if (widthMax < widthTmp)
                widthTmp = widthMax;
			dataGrid.Width = widthTmp;

			//recalcul heigth
			for (int iRow=0; iRow < dataGrid.RowCount; iRow++)
			{
                try
                {
                    heigthTmp += dataGrid.Rows[iRow].Height ;
                    // The first row's height is added a second time here.
                    if (iRow == 0)
                        heigthTmp += dataGrid.Rows[iRow].Height;
                }
                catch{}
			}
			//test passage
			if (heigthMax < heigthTmp)
				heigthTmp = heigthMax;
			
			dataGrid.Height = heigthTmp;
		}
		


		
		/// <summary>
		/// Sets every cell to "", then fills cells in reading order, with "\r" splitting rows and
		/// "\t" splitting cells. Text with more rows or cells than the grid shows the matching
		/// message and stops, keeping the cells already set. An empty row leaves its grid row
		/// empty, and a trailing "\t" or "\r" adds nothing. Only "\r" splits rows, so a character
		/// that follows it, such as the "\n" of "\r\n", stays at the start of the next row's first
		/// cell.
		/// </summary>
		public static void SetClipGrid (ref DataGridView dataGrid, ref string clip)
		{
			//ATTENTION : valable que si séparateurs naturels
			int lnStr, lnStrTot;
            
			string sChampRow, sChampCol;
			int indDepRow;
			int indDepCol;
			
			int ret;

			//effacement grille
			for (int i=0; i < dataGrid.RowCount; i++)
			{
				for (int iCol=0; iCol < dataGrid.ColumnCount; iCol++)
				{
					dataGrid.Rows[i].Cells[iCol].Value = "";
				}
			}

			//remplissage grille
			lnStrTot = clip.Length;
			indDepRow = 0;
			int iRow = 0;
			while (indDepRow<lnStrTot)
			{
				// The out argument writes the next row start straight into the loop position.
				ret = GetNextChampByRef (ref clip, "\r", indDepRow, out sChampRow, out indDepRow);
				if (ret != 1)
				{
					MessageBox.Show (Globals.getLibelle ("ID_LIB_MESSAGE_ERREUR_DECODAGE"));
					return ;
				}
                
				lnStr = sChampRow.Length;
				int iCol = 0;
				indDepCol = 0;
				// The row is read before this check, so the message shows only when there is text
				// for a row beyond the grid.
				if (iRow >= dataGrid.RowCount) 
				{
					MessageBox.Show (Globals.getLibelle ("ID_LIB_MESSAGE_ERREUR_DECODAGE_GRID_NB_LIGNES"));
					return ;
				}
				while (indDepCol < lnStr)
				{
					if (iCol >= dataGrid.ColumnCount)
					{
						MessageBox.Show (Globals.getLibelle ("ID_LIB_MESSAGE_ERREUR_DECODAGE_GRID_NB_COLS"));
						return ;
					}
					ret = GetNextChampByRef (ref sChampRow, "\t", indDepCol, out sChampCol, out indDepCol);
					if (ret != 1)
					{
						MessageBox.Show (Globals.getLibelle ("ID_LIB_MESSAGE_ERREUR_DECODAGE"));
						return ;
					}
                    dataGrid.Rows[iRow].Cells[iCol].Value = sChampCol; 
					iCol++;
				}
				iRow++;
			}
		}

		/// <summary>
		/// Same decoding as SetClipGrid, except that an empty row, such as a leading "\r" or two in
		/// a row, is a break row: every cell of that grid row gets cellStyle and no value. Clearing
		/// resets only values, so styles from an earlier call stay. A non-empty row is read with
		/// do-while, so at least one field is always written to it.
		/// </summary>
		public static void SetClipGridAvecRupture (ref DataGridView dataGrid, ref string clip, DataGridViewCellStyle cellStyle)
		{
            int indDepRow, indDepCol;
            string sChampRow, sChampCol;
            int lnStr, lnStrTot;

            int ret;

            //effacement grille
            for (int i = 0; i < dataGrid.RowCount; i++)
            {
                for (int iCol = 0; iCol < dataGrid.ColumnCount; iCol++)
                {
                    dataGrid.Rows[i].Cells[iCol].Value = "";
                }
            }

            //remplissage grille
            lnStrTot = clip.Length;
            indDepRow = 0;
            int iRow = 0;
            for (; indDepRow < lnStrTot; iRow++)
            {
                ret = GetNextChampByRef(ref clip, "\r", indDepRow, out sChampRow, out indDepRow);
                if (ret != 1)
                {
                    MessageBox.Show(Globals.getLibelle("ID_LIB_MESSAGE_ERREUR_DECODAGE"));
                    return;
                }

                lnStr = sChampRow.Length;
                int iCol = 0;
                indDepCol = 0;
                if (iRow >= dataGrid.RowCount)
                {
                    MessageBox.Show(Globals.getLibelle("ID_LIB_MESSAGE_ERREUR_DECODAGE_GRID_NB_LIGNES"));
                    return;
                }
                if (lnStr == 0) //ligne rupture debut
                {
                    for (iCol = 0; iCol < dataGrid.ColumnCount; iCol++)
                    {
                        dataGrid[iCol, iRow].Style = cellStyle;
                    }
                    // The for loop's increment still runs on continue, so a break row uses up one
                    // grid row.
                    continue;
                }
                do
                {
                    if (iCol >= dataGrid.ColumnCount)
                    {
                        MessageBox.Show(Globals.getLibelle("ID_LIB_MESSAGE_ERREUR_DECODAGE_GRID_NB_COLS"));
                        return;
                    }
                    ret = GetNextChampByRef(ref sChampRow, "\t", indDepCol, out sChampCol, out indDepCol);
                    if (ret != 1)
                    {
                        MessageBox.Show(Globals.getLibelle("ID_LIB_MESSAGE_ERREUR_DECODAGE"));
                        return;
                    }
                    dataGrid.Rows[iRow].Cells[iCol].Value = sChampCol;
                    iCol++;
                } while (indDepCol < lnStr);
            }
        }
		

		
		/// <summary>
		/// Same as the first SetClipGrid, with the row and cell separators given by the caller.
		/// </summary>
		public static void SetClipGrid (ref DataGridView dataGrid, string sepLigne, string sepCol, ref string clip)
		{
			//ATTENTION : valable que si séparateurs naturels
			int lnStr, lnStrTot;
			string sChampRow, sChampCol;
			int indDepRow;
			int indDepCol;

			int ret;

			//effacement grille
			for (int i=0; i < dataGrid.RowCount; i++)
			{
				for (int iCol=0; iCol < dataGrid.ColumnCount; iCol++)
				{
					dataGrid.Rows[i].Cells[iCol].Value = "";
				}
			}

			//remplissage grille
			lnStrTot = clip.Length;
			indDepRow = 0;
			int iRow=0;
			while (indDepRow<lnStrTot)
			{
				ret = GetNextChampByRef (ref clip, sepLigne, indDepRow, out sChampRow, out indDepRow);
				if (ret != 1)
				{
					MessageBox.Show (Globals.getLibelle ("ID_LIB_MESSAGE_ERREUR_DECODAGE"));
					return ;
				}
				lnStr = sChampRow.Length;
				int iCol = 0;
				indDepCol = 0;
				if (iRow >= dataGrid.RowCount) 
				{
					MessageBox.Show (Globals.getLibelle ("ID_LIB_MESSAGE_ERREUR_DECODAGE_GRID_NB_LIGNES"));
					return ;
				}
				while (indDepCol < lnStr)
				{
					if (iCol >= dataGrid.ColumnCount)
					{
						MessageBox.Show (Globals.getLibelle ("ID_LIB_MESSAGE_ERREUR_DECODAGE_GRID_NB_COLS"));
						return ;
					}
					ret = GetNextChampByRef (ref sChampRow, sepCol, indDepCol, out sChampCol, out indDepCol);
					if (ret != 1)
					{
						MessageBox.Show (Globals.getLibelle ("ID_LIB_MESSAGE_ERREUR_DECODAGE"));
						return ;
					}
					dataGrid.Rows[iRow].Cells[iCol].Value = sChampCol;
					iCol++;
				}
				iRow++;
			}
		}

		/// <summary>
		/// Same as the first SetClipGridAvecRupture, with separators given by the caller. A
		/// zero-length row between two sepLigne becomes a styled break row.
		/// </summary>
		public static void SetClipGridAvecRupture (ref DataGridView dataGrid, string sepLigne, string sepCol, ref string clip, DataGridViewCellStyle cellStyle)
		{
			//ATTENTION : valable que si séparateurs naturels
			int lnStr, lnStrTot;
			string sChampRow, sChampCol;
			int indDepRow;
			int indDepCol;

			int ret;

			//effacement grille
			for (int i=0; i < dataGrid.RowCount; i++)
			{
				for (int iCol=0; iCol < dataGrid.ColumnCount; iCol++)
				{
					dataGrid.Rows[i].Cells[iCol].Value = "";
				}
			}

			//remplissage grille
			lnStrTot = clip.Length;
			indDepRow = 0;
			int iRow=0;
			for (; indDepRow<lnStrTot; iRow++)
			{
				ret = GetNextChampByRef (ref clip, sepLigne, indDepRow, out sChampRow, out indDepRow);
				if (ret != 1)
				{
					MessageBox.Show (Globals.getLibelle ("ID_LIB_MESSAGE_ERREUR_DECODAGE"));
					return ;
				}
				lnStr = sChampRow.Length;
				int iCol = 0;
				indDepCol = 0;
				if (iRow >= dataGrid.RowCount) 
				{
					MessageBox.Show (Globals.getLibelle ("ID_LIB_MESSAGE_ERREUR_DECODAGE_GRID_NB_LIGNES"));
					return ;
				}
				if (lnStr == 0) //ligne rupture debut
				{
					for (iCol=0; iCol < dataGrid.ColumnCount; iCol++)
					{
						dataGrid[iCol, iRow].Style = cellStyle ;
					}
					continue;
				}
				do
				{
					if (iCol >= dataGrid.ColumnCount)
					{
						MessageBox.Show (Globals.getLibelle ("ID_LIB_MESSAGE_ERREUR_DECODAGE_GRID_NB_COLS"));
						return ;
					}
					ret = GetNextChampByRef (ref sChampRow, sepCol, indDepCol, out sChampCol, out indDepCol);
					if (ret != 1)
					{
						MessageBox.Show (Globals.getLibelle ("ID_LIB_MESSAGE_ERREUR_DECODAGE"));
						return ;
					}
					dataGrid.Rows[iRow].Cells[iCol].Value = sChampCol;
					iCol++;
				}while (indDepCol < lnStr);
			}
		}
		

		/// <summary>
		/// Writes every cell row by row, joining cells with sepCol and ending each row, the last
		/// one too, with sepLigne. Example: a 2×2 grid a,b / c,d with "\t" and "\r" gives
		/// "a\tb\rc\td\r". SetClipGrid with the same separators reads this back into the same
		/// cells, because the trailing row separator ends its loop.
		/// </summary>
		public static void GetClip (ref DataGridView dataGrid, string sepLigne, string sepCol, ref string clip)
		{
			clip = "";
			for (int iRow=0; iRow < dataGrid.RowCount ; iRow++)
			{
				for (int iCol=0; iCol < dataGrid.ColumnCount ; iCol++)
				{
                    try
                    {
                        // A null Value makes ToString throw. The catch leaves that cell's text
                        // empty, but its separator is still added, so the columns stay aligned.
                        clip = clip + dataGrid.Rows[iRow].Cells[iCol].Value.ToString();
                    }
                    catch
                    {
                    }
					if (iCol < dataGrid.ColumnCount - 1)
						clip = clip + sepCol;
				}
				clip = clip + sepLigne;
			}
		}

		/// <summary>
		/// Writes column iCol's values, each followed by sep. A null cell throws before either
		/// append, so it is skipped together with its separator and later values move up one
		/// position.
		/// </summary>
		public static void GetColonne (ref DataGridView dataGrid, int iCol, string sep, ref string clip)
		{
			clip = "";
			for (int iRow=0; iRow < dataGrid.RowCount; iRow++)
			{
                try
                {
                    clip = clip + dataGrid.Rows[iRow].Cells[iCol].Value.ToString();
                    clip = clip + sep;
                }
                catch
                {
                }
			}
		}

		/// <summary>
		/// Writes row iLigne's values, each followed by sep. As in GetColonne, null cells are
		/// dropped together with their separator.
		/// </summary>
		public static void GetLigne (ref DataGridView dataGrid, int iLigne, string sep, ref string clip)
		{
			clip = "";
			for (int iCol=0; iCol < dataGrid.ColumnCount; iCol++)
			{
                try
                {
                    clip = clip + dataGrid.Rows[iLigne].Cells[iCol].Value.ToString();
                    clip = clip + sep;
                }
                catch
                {
                }
			}
		}

		/// <summary>
		/// Writes row iLigne from column 1 on, each value followed by sep. Unlike GetLigne, a null
		/// cell still adds its separator, so positions match columns.
		/// </summary>
		public static void GetLigneSansHeader (ref DataGridView dataGrid, int iLigne, string sep, ref string clip)
		{
			clip = "";
			for (int iCol=1; iCol < dataGrid.ColumnCount; iCol++)
			{
                try
                {
                    clip = clip + dataGrid.Rows[iLigne].Cells[iCol].Value.ToString();
                    clip = clip + sep;
                }
                catch
                {
                    // The separator keeps the field count equal to ColumnCount - 1 even when a
                    // value is missing.
                    clip = clip + sep;
                }
			}
		}


		/// <summary>
		/// Same output as GetClip, but row 0 is skipped.
		/// </summary>
		public static void GetClipSansEntete (ref DataGridView dataGrid, string sepLigne, string sepCol, ref string clip)
		{
			clip = "";
			for (int iRow=1; iRow < dataGrid.RowCount ; iRow++)
			{
				for (int iCol=0; iCol < dataGrid.ColumnCount ; iCol++)
				{
                    try
                    {
                        clip = clip + dataGrid.Rows[iRow].Cells[iCol].Value.ToString();
                    }
                    catch
                    {
                    }
					if (iCol < dataGrid.ColumnCount - 1)
						clip = clip + sepCol;
				}
				clip = clip + sepLigne;
			}
		}
		

		
		/// <summary>
		/// Treats row 0 as column headers and column 0 as row headers. For each body cell it writes
		/// "row header, column header, value" joined by sepCol and ended with sepLigne. Example:
		/// headers Jan and Feb with row A holding 1 and 2, with ";" and "\n", give
		/// "A;Jan;1\nA;Feb;2\n". Missing parts become empty text, and their separators are kept.
		/// </summary>
		public static void  GetTripletsClip(ref DataGridView dataGrid, string sepLigne, string sepCol, ref string clip)
		{
			string monClip = "";
			clip = "";
			for (int iRow=1; iRow < dataGrid.RowCount ; iRow++)
			{
				for (int iCol=1; iCol < dataGrid.ColumnCount ; iCol++)
				{
					monClip = "";
                    try
                    {
                        try
                        {
                            monClip += dataGrid.Rows[iRow].Cells[0].Value.ToString();
                        }
                        catch
                        {
                        }
                        monClip += sepCol;
                        try
                        {
                            monClip += dataGrid.Rows[0].Cells[iCol].Value.ToString();
                        }
                        catch
                        {
                        }
                        monClip += sepCol;
                        try
                        {
                            monClip += dataGrid.Rows[iRow].Cells[iCol].Value.ToString();
                        }
                        catch
                        {
                        }
                        monClip += sepLigne;
                    }
                    catch { }
					clip = clip + monClip;
				}
			}
		}
		
        /// <summary>
        /// Centres the text horizontally in rect and measures it with the given font. The y
        /// position is the rect top plus the text height plus half the height left over. Example:
        /// rect (0,0,100,20) with text 40×10 gives x 30 and y 10 + 5 = 15.
        /// </summary>
        public static void DrawStringCentree(Graphics g, Rectangle rect, string text, Font font, Brush brush)
		{
            Point point;
            SizeF sizeF;
            point = new Point();
            sizeF = g.MeasureString(text, font);
            point.X = rect.X + (int)((rect.Width - sizeF.Width) / 2f);
            // Each part is truncated to int on its own before the parts are added.
            point.Y = rect.Y + (int)(sizeF.Height) + (int)((rect.Height - sizeF.Height) / 2f);
            g.DrawString(text, font, brush, point.X, point.Y);
		}
		
		/// <summary>
		/// Splits the text exactly like FillListBox, but fills an ArrayList.
		/// </summary>
		public static void  FillArrayList(ref ArrayList arrayList, string sep, ref string liste)
		{
			arrayList.Clear();
			int indDep;
			int indDepNew;
			int ret;
			int lnListe = liste.Length;
			indDep = 0;
			try
			{
				do
				{
					string str;
					ret = GetNextChampByRef(ref liste, sep, indDep, out str, out indDepNew);
					if (ret != 1)
					{
						MessageBox.Show(Globals.getLibelle("ID_LIB_MESSAGE_ERREUR_DECODAGE"));
						return ;
					}
					arrayList.Add(str);
					indDep = indDepNew;
				}while (indDep < lnListe);
			}
			catch
			{
			}
        }

		/// <summary>
		/// Accepts only the form "dd:dd:dd" with hours 0 to 23 and minutes and seconds 0 to 59.
		/// "24:00:00" and "9:00:00" are rejected. The character checks come first, so the split
		/// always gives three parts.
		/// </summary>
		public static bool ControleValiditeChamp_hhmmss (ref string champ)
		{
			if (champ.Length != 8) return false;

			if (char.IsNumber (champ [0]) == false) return false;
			if (char.IsNumber (champ [1]) == false) return false;
			if (champ [2] != ':') return false;
			if (char.IsNumber (champ [3]) == false) return false;
			if (char.IsNumber (champ [4]) == false) return false;
			if (champ [5] != ':') return false;
			if (char.IsNumber (champ [6]) == false) return false;
			if (char.IsNumber (champ [7]) == false) return false;

			string[] tab = champ.Split (new char[] {':'});
			
			if (tab.GetLength (0) != 3) return false;
			int h;
			int m;
			int s;

			h = int.Parse (tab [0]);
			if (h < 0 || h > 23) return false;
			m = int.Parse (tab [1]);
			if (m < 0 || m > 59) return false;
			s = int.Parse (tab [2]);
			if (s < 0 || s > 59) return false;

			return true;
		}

		/// <summary>
		/// Accepts exactly these seven two-letter upper-case codes. There is no trimming and no
		/// case folding, so "lu" or "LU " is rejected.
		/// </summary>
		public static bool ControleValiditeChamp_Jour (ref string champ)
		{
			if (champ == "LU") return true;
			if (champ == "MA") return true;
			if (champ == "ME") return true;
			if (champ == "JE") return true;
			if (champ == "VE") return true;
			if (champ == "SA") return true;
			if (champ == "DI") return true;
			
			return false;
		}

		/// <summary>
		/// True when every character passes char.IsNumber; empty text is true. No sign or separator
		/// is accepted, so "-5" and "1.5" are false.
		/// </summary>
		public static bool StringEstEntiere (string myString)
		{
			
			for (int i=0 ; i<myString.Length; i++)
			{
				if (char.IsNumber (myString[i]) == false)
					return false;
			}
			return true;
		}
		
		/// <summary>
		/// Counts spaces and digits. If every character is one of them the text is accepted; two or
		/// more other characters reject it. With exactly one other character, it passes only if
		/// that character is '.' or ','. Examples: "12,5" true, "1 2" true, "12a" false, "-5"
		/// false, "1.2.3" false, empty true.
		/// </summary>
		public static bool StringEstNumerique (string myString)
		{
			int cnt = 0;
			char lastChar = ' ';
			for (int i=0 ; i<myString.Length; i++)
			{
				if (myString[i] == ' ' || char.IsNumber (myString[i]))
					cnt++;
				else
					lastChar = myString[i];
			}
			// With cnt one short of the length, lastChar holds the only other character.
			if (cnt == myString.Length)
				return true;
			else if (cnt < myString.Length - 1)
				return false;
			else if (lastChar == '.' || lastChar == ',') 
				return true;
			else 
				return false;
		}

		/// <summary>
		/// False as soon as any of these characters appears, space included. Empty text returns
		/// true.
		/// </summary>
		public static bool NomFichierEstValide (string myString)
		{
			
			for (int i=0 ; i<myString.Length; i++)
			{
				if (myString[i] == ' ') return false;
				if (myString[i] == '*') return false;
				if (myString[i] == '/') return false;
				if (myString[i] == '\\') return false;
				if (myString[i] == '?') return false;
				if (myString[i] == '"') return false;
				if (myString[i] == ':') return false;
				if (myString[i] == ';') return false;
				if (myString[i] == ',') return false;
				if (myString[i] == '>') return false;
				if (myString[i] == '<') return false;
				if (myString[i] == '|') return false;
			}
			return true;
		}		
		

	    #region envoi des dataGrid vers PDF

		/// <summary>
		/// Draws the grid as a table as wide as the page. The zoom is the page width divided by the
		/// sum of (column width + 1). The font size is set so that the widest text, in proportion
		/// to its cell, just fills that cell less 4 points. Cells are drawn row by row from trans,
		/// and a new page is added when the next row would pass the page bottom. Graphics this
		/// method creates for new pages are disposed here; the caller's gfx is not.
		/// </summary>
		public static void DessinerGridDansPDF(ref DataGridView dataGrid, ref Point trans, ref PdfDocument document, ref PdfPage pageCourante, XGraphics gfx)
		{
			int widthTab = 0;
			Rectangle rectCell;
			string str = "";
			int t_x = trans.X;
			int t_y = trans.Y;
            int height = 0;
			int width = 0;

			PdfPage p = pageCourante;
			//mise à l'échelle col
			for (int iCol=0; iCol < dataGrid.ColumnCount; iCol++)
			{
				try
				{
					widthTab += dataGrid.Columns[iCol].Width + 1;
				}
				catch{}
			}
			double zoom;
			try
			{
				// Example: page width 600 and columns 99 and 199 give widthTab 300 and zoom 2.
				zoom = (1.0 * p.Width) / widthTab;
			}
			catch
			{
				zoom = 1;
			}

            // This first font is only for measuring. Its size is 5 × zoom × grid font size.
            XFont font = new XFont(dataGrid.Font.Name, 5 * zoom * dataGrid.Font.Size);

			
            //rech police la + petite
			XSize sizeAux;
			double maxZoom = 0;
			for (int iRow=0; iRow < dataGrid.RowCount; iRow++)
			{
				try
				{
					height = dataGrid.Rows[iRow].Height;
				}
				catch{}
				
				for (int iCol=0; iCol < dataGrid.ColumnCount; iCol++)
				{
					try
					{
						width = dataGrid.Columns[iCol].Width + 1;
						// A null cell gives an empty text.
						str = Convert.ToString(dataGrid.Rows[iRow].Cells[iCol].Value);
					}
					catch{}
					
					sizeAux = gfx.MeasureString(str, font);
					// maxZoom keeps the largest ratio of text width to scaled cell width less 4. A
					// ratio of 2.5 with a measuring size of 20 gives a final size of 8.
					if (maxZoom < (sizeAux.Width / (width*zoom - 4)))
						maxZoom = sizeAux.Width / (width*zoom - 4);
				}
			}
			try
			{
				// Dividing by maxZoom makes the widest text just fit its cell. When that fails,
				// the measuring font is kept.
				font = new XFont(dataGrid.Font.Name, 5 * zoom * dataGrid.Font.Size / maxZoom);
			}
			catch{}

			//dessin tableau
			for (int iRow=0; iRow < dataGrid.RowCount; iRow++)
			{
				try
				{
					height = dataGrid.Rows[iRow].Height;
				}
				catch{}

				for (int iCol=0; iCol < dataGrid.ColumnCount; iCol++)
				{
					try
					{
						width = dataGrid.Columns[iCol].Width + 1;
						str = Convert.ToString(dataGrid.Rows[iRow].Cells[iCol].Value);
					}
					catch{}
                    rectCell = new Rectangle(t_x, t_y, (int)(width * zoom), (int)(height * zoom));
                    
                    // Text is drawn 2 points in from the left and 4 up from the bottom of the
                    // cell, with the brush and pen that PenBrush supplies.
                    gfx.DrawString(str, font, PenBrush.getBrushAffichCode(), rectCell.Left + 2, rectCell.Bottom - 4);
                    gfx.DrawRectangle(PenBrush.getDefaultPen(), rectCell);
                    t_x += (int)(width * zoom);
				}
                t_x = trans.X;
                t_y += (int)(height * zoom);
                // Room for the next row is judged with the height of the row just drawn. The last
                // row never starts a page.
                if (iRow < dataGrid.RowCount - 1 && ((t_y + (int)(height * zoom)) > p.Height))
                {
                    // The graphics of a page added here is released once the page is full.
                    if (p != pageCourante)
                        gfx.Dispose();
                    // The new page copies the size and orientation of the caller's page, and
                    // drawing resumes at AppConst.N_TRANS_PDF_Y.
                    p = document.AddPage();
                    p.Size = pageCourante.Size;
                    p.Orientation = pageCourante.Orientation;
                    gfx = XGraphics.FromPdfPage(p);
                    t_y = AppConst.N_TRANS_PDF_Y;
                }
            }
            if (p != pageCourante)
                gfx.Dispose();
		}

        /// <summary>
        /// Same centring arithmetic as the Graphics overload, drawn with the brush from
        /// PenBrush.getBrushAffichCode.
        /// </summary>
        public static void DrawStringCentree(XGraphics gfx, Rectangle rect, string text, XFont xfont)
        {
            Point point;
            XSize sizeF;
            point = new Point();
            sizeF = gfx.MeasureString(text, xfont);
            point.X = rect.X + (int)((rect.Width - sizeF.Width) / 2.0);
            point.Y = rect.Y + (int)(sizeF.Height) + (int)((rect.Height - sizeF.Height) / 2.0);
            gfx.DrawString(text, xfont, PenBrush.getBrushAffichCode(), point.X, point.Y);
        }

        
        /// <summary>
        /// Sizes each column to its widest text + 4 and each row to its tallest text + 3, measured
        /// with a font at the grid's own size. It then scales everything by page width / sum of
        /// column widths, so the table fills the page width, and draws each cell centred with a
        /// border. When the next row might not fit, it adds a page and carries on. Graphics it
        /// creates for new pages are disposed here.
        /// </summary>
        public static void DessinerGridDansPDFAutoSize(ref DataGridView dataGrid, ref Point trans, ref PdfDocument document, ref PdfPage pageCourante, XGraphics gfx)
        {
            PdfPage p = pageCourante;

            int widthFinal = 0;
            int heightFinal = 0;

            ArrayList arrayWidth = new ArrayList();
            ArrayList arrayHeight = new ArrayList();

            //--------------------recup dim colonnes & lignes ----------

            Rectangle rectCell;
            string str = "";
            int t_x = trans.X;
            int t_y = trans.Y;
            int widthMax = 0;
            int heightMax = 0;
            int sumWidth = 0;

            //police fixe pour connaitre bonnes dim
            XFont font = new XFont(dataGrid.Font.Name, dataGrid.Font.Size);

            try
            {

                //mise à l'échelle col
                XSize sizeAux;
                for (int iCol = 0; iCol < dataGrid.ColumnCount; iCol++)
                {
                    widthMax = 0;
                    for (int iRow = 0; iRow < dataGrid.RowCount; iRow++)
                    {
                        try
                        {
                            str = Convert.ToString(dataGrid.Rows[iRow].Cells[iCol].Value);
                        }
                        catch { }
                        sizeAux = gfx.MeasureString(str, font);
                        
                        // Sizes are truncated to int: a text 37.6 wide gives 41.6, which is stored
                        // as 41.
                        if (widthMax < sizeAux.Width + 4)
                            widthMax = (int)(sizeAux.Width + 4);
                    }
                    arrayWidth.Add(widthMax);
                    sumWidth += widthMax;
                }
                for (int iCol = 0; iCol < dataGrid.ColumnCount; iCol++)
                {
                    widthFinal = (int)arrayWidth[iCol];
                }
            }
            catch 
            {
            }

            try
            {
                for (int iRow = 0; iRow < dataGrid.RowCount; iRow++)
                {
                    heightMax = 0;
                    for (int iCol = 0; iCol < dataGrid.ColumnCount; iCol++)
                    {
                        try
                        {
                            str = Convert.ToString(dataGrid.Rows[iRow].Cells[iCol].Value);
                        }
                        catch { }
                        XSize sizeA = gfx.MeasureString(str, font);
                        // Row height is the tallest measured text in the row plus 3.
                        if (heightMax < sizeA.Height + 3)
                            heightMax = (int)(sizeA.Height + 3);
                    }
                    arrayHeight.Add(heightMax);
                }
                for (int iRow = 0; iRow < dataGrid.RowCount; iRow++)
                {
                    heightFinal = (int)arrayHeight[iRow];
                }
            }
            catch 
            {
            }

            //------------------- Affichage---------------------

            double zoom;
            try
            {
                // Example: measured widths 50, 80 and 70 give sumWidth 200, so a page 600 wide
                // gives zoom 3.
                zoom = (1.0 * p.Width) / sumWidth;
            }
            catch
            {
                zoom = 1;
            }
            try
            {
                // The display font grows by the same zoom as the cells, so the measured text still
                // fits.
                font = new XFont(dataGrid.Font.Name, zoom * dataGrid.Font.Size);
            }
            catch
            {
            }

            for (int iRow = 0; iRow < dataGrid.RowCount; iRow++)
            {
                try
                {
                    heightFinal = (int)arrayHeight[iRow];
                    for (int iCol = 0; iCol < dataGrid.ColumnCount; iCol++)
                    {
                        try
                        {
                            widthFinal = (int)arrayWidth[iCol];
                            str = Convert.ToString(dataGrid.Rows[iRow].Cells[iCol].Value);
                        }
                        catch { }
                        rectCell = new Rectangle(t_x, t_y, (int)(widthFinal * zoom), (int)(heightFinal * zoom));
                        // Each cell's text goes through the XGraphics overload of
                        // DrawStringCentree.
                        DrawStringCentree(gfx, rectCell, str, font);
                        
                        gfx.DrawRectangle(PenBrush.getDefaultPen(), rectCell);
                        t_x += (int)(widthFinal * zoom);
                    }
                }
                catch { }
                t_x = trans.X;
                // t_y is still the top of the row just drawn, so t_y + 2 rows is the bottom a next
                // row of the same height would reach. On a page break t_y is reset instead of
                // advanced.
                if ((t_y + (int)(2 * heightFinal * zoom)) > (double)(p.Height))
                {
                    // The graphics of a page added here is released once the page is full.
                    if (p != pageCourante)
                        gfx.Dispose();
                    p = document.AddPage();
                    // Pages added here are always A2 landscape, whatever the caller's page is.
                    p.Size = PageSize.A2;
                    p.Orientation = PageOrientation.Landscape;
                    gfx = XGraphics.FromPdfPage(p);
                    t_y = AppConst.N_TRANS_PDF_Y;
                }
                else
                {
                    t_y += (int)(heightFinal * zoom);
                }
            }
            if (p != pageCourante)
                gfx.Dispose();
        }
		#endregion 
	}

}
