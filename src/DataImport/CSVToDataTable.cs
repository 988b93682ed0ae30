using System;
using System.Data;
using System.IO;

namespace BLASTPlanSystem.DataImport
{
    public class CSVToDataTable
    {
        int miColumnCount = 0;

        char mdelimiter = ',';

        #region Constructors

        /// <summary>
        /// Create an Instance of the CSV Import Utility Class
        /// </summary>
        public CSVToDataTable()
        {
        }

        #endregion

        #region Public Functions

        /// <summary>
        /// Returns a DataTable containing the columns created 
        /// from the CSV File Equivalent
        /// </summary>
        /// <param name="fileName">The full path and name of the CSV File to be used</param>
        /// <param name="delimiter">The character separating the values of a line</param>
        /// <param name="skipLines">The number of leading lines to skip</param>
        /// <returns>DataTable</returns>
        public DataTable ImportFile(string fileName, char delimiter, int skipLines)
        {            
            DataTable dt = null; 
            mdelimiter = delimiter;

            if (System.IO.File.Exists(fileName))
            {
                //open the text stream to read 
                using (System.IO.StreamReader objReader = new StreamReader(fileName))
                {
                    //loop the CSV file data for each line
                    string sLine = string.Empty;
                    int lineIndex = 0;

                    while ((sLine = objReader.ReadLine()) != null)
                    {
                        //check to create the empty table from with the first line
                        //if this is already intialized then just continue               
                            if (lineIndex == skipLines)
                            {
                                dt = CreateDataTableForCSVData(sLine);
                            }
                        //add the actual rest of data to the table
                        if (lineIndex >= skipLines)
                        {
                            AddDataRowToTable(sLine, dt);
                        }
                        lineIndex++; //iterate 
                    }
                }
            }
            return dt;  
        }

        #endregion

        #region Private Helper Functions 

        /// <summary>
        /// Create a DataTable with defined columns matching those in the csv file
        /// </summary>
        /// <param name="strLine">a string containing the CSV column 
        /// headers exactly as they appear 
        /// in the CSV file with a comma delimiter
        /// i.e. colheader1,colheader2,colheader3</param>
        /// <returns>Empty DataTable instance</returns>
        DataTable CreateDataTableForCSVData(string strLine)
        {
            DataTable dt = new DataTable("CSVTable");

            //split the names of each column
            string[] arrColumnValues = strLine.Split(mdelimiter);
            miColumnCount = arrColumnValues.Length; //start the count

            //loop cols and add        
            int colCount = 0;
            foreach (string s in arrColumnValues)
            {
                string sNewColName = String.Format("Column-{0}",
                                           colCount++);
                //create the new column
                dt.Columns.Add(sNewColName,
                    System.Type.GetType("System.String"));
            }

            return dt;
        }

        DataRow AddDataRowToTable(string strCSVLine, DataTable dt)
        {
            string[] arrData = strCSVLine.Split(mdelimiter);
            int arrColCount = arrData.Length; //get the number of values in the line
            //start adding the columns dynamically if we find a row with optional
            //columns
            if (arrColCount > miColumnCount)
            {
                int iPlaceHolderCol = arrColCount - miColumnCount;
                for (int i = 0; i < iPlaceHolderCol; i++)
                {
                    string sNewColName = String.Format("Column-{0}",
                                             miColumnCount + i);
                    //create the new column
                    dt.Columns.Add(sNewColName,
                        System.Type.GetType("System.String"));
                }
                miColumnCount = arrColCount;
            }

            int iDataCol = 0;

            //create a DataRow with data from the CSV file
            DataRow newRowFromCSV = dt.NewRow();
            foreach (string s in arrData)
            {
                string sColName = String.Format("Column-{0}",
                                          iDataCol++);
                newRowFromCSV[sColName] = s.Trim();
            }

            //add new row to the collection of rows
            dt.Rows.Add(newRowFromCSV);

            return newRowFromCSV;
        }

        #endregion

    }//end class
}
