/*
 * Reads a product catalogue CSV into a typed DSProduct dataset of ranges, types, products and
 * per-type lengths. ImportDataCSVFile checks that the file exists, hands it to CSVToDataTable, and
 * passes the resulting table to ImportCSVRowsToDataSet, which walks the rows once. Every row
 * carries the full range, type and product path. A parent row is written only where an id differs
 * from the previous row, so the file must keep each range, type and product in consecutive rows.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Drawing;
using System.Data;

namespace BLASTPlanSystem.DataImport
{
	public class classImportProductCSVData
	{
		/// <summary>
		/// Fixed column positions in each CSV row. Every row is read by these indexes, so the
		/// file's column order must match them.
		/// </summary>
		private const int ColIndexProductRangeName = 0;
		private const int ColIndexProductRangeId = 1;
		private const int ColIndexProductTypeName = 2;
		private const int ColIndexProductTypeId = 3;
		private const int ColIndexProductTypeHasLength = 4;
		private const int ColIndexProductTypeIsUniDirectional = 5;
		private const int ColIndexProductName = 6;
		private const int ColIndexProductId = 7;
		private const int ColIndexProductDelayNominal = 8;
		private const int ColIndexProductDelayMean = 9;
		private const int ColIndexProductDelayStdDev = 10;
		private const int ColIndexProductColourR = 11;
		private const int ColIndexProductColourG = 12;
		private const int ColIndexProductColourB = 13;
		private const int ColIndexProductLength = 14;

		public classImportProductCSVData() 
		{
		}

		/// <summary>
		/// Returns null when the file does not exist or the CSV reader yields no table; otherwise
		/// returns a new dataset built from all rows.
		/// </summary>
		public BLASTPlanSystem.Datasets.DSProduct ImportDataCSVFile(string filename)
		{
			BLASTPlanSystem.Datasets.DSProduct dataSet = null;
			
			if (File.Exists(filename))
			{
				CSVToDataTable csv = new CSVToDataTable();
				DataTable data = csv.ImportFile(filename, ',', 3);
				if (data != null)
				{
					dataSet = ImportCSVRowsToDataSet(data);
				}
			}

			return dataSet;
		}

		private BLASTPlanSystem.Datasets.DSProduct ImportCSVRowsToDataSet(DataTable datatab)
		{
			BLASTPlanSystem.Datasets.DSProduct dataSet = new Datasets.DSProduct();

			// Ids and length from the previous row. Each row is compared with these to decide
			// which parent rows it starts.
			string currentRangeId = "";
			string currentProductTypeId = "";
			string currentProductId = "";
			string currentLength = "";

			foreach (DataRow row in datatab.Rows)
			{
				// doAdd carries a change downward: a new range forces a new type row and product
				// row, and a new type forces a new product row, even when their ids match the
				// previous row's.
				bool doAdd = false;
				if ((string)row[ColIndexProductRangeId] != currentRangeId)
				{
					doAdd = true;
					BLASTPlanSystem.Datasets.DSProduct.ProductRangeRow rowrange = dataSet.ProductRange.NewProductRangeRow();
					rowrange.ProductRangeId = (string)row[ColIndexProductRangeId];
					rowrange.ProductRangeName = (string)row[ColIndexProductRangeName];
					rowrange.IsFixed = true;
					dataSet.ProductRange.Rows.Add(rowrange);
				}

				if (doAdd || (string)row[ColIndexProductTypeId] != currentProductTypeId)
				{
					doAdd = true;
					BLASTPlanSystem.Datasets.DSProduct.ProductTypeRow rowpt = dataSet.ProductType.NewProductTypeRow();
					rowpt.ProductRangeId = (string)row[ColIndexProductRangeId];
					rowpt.ProductTypeId = (string)row[ColIndexProductTypeId];
					rowpt.ProductTypeName = (string)row[ColIndexProductTypeName];
					// Any value other than "0" counts as true.
					rowpt.HasLengths = (string)row[ColIndexProductTypeHasLength] != "0";
					rowpt.IsUniDirectional = (string)row[ColIndexProductTypeIsUniDirectional] != "0" ;
					dataSet.ProductType.Rows.Add(rowpt);
				}

				if (doAdd || (string)row[ColIndexProductId] != currentProductId)
				{
					BLASTPlanSystem.Datasets.DSProduct.ProductRow rowp = dataSet.Product.NewProductRow();
					rowp.ProductRangeId = (string)row[ColIndexProductRangeId];
					rowp.ProductTypeId = (string)row[ColIndexProductTypeId];
					rowp.ProductId = (string)row[ColIndexProductId];
					rowp.ProductName = (string)row[ColIndexProductName];
					rowp.DelayNominal = Convert.ToInt32(row[ColIndexProductDelayNominal]);
					rowp.DelayMean = Convert.ToDecimal(row[ColIndexProductDelayMean]);
					rowp.DelayStandardDeviation = Convert.ToDecimal(row[ColIndexProductDelayStdDev]);
					rowp.ProductColourR = Convert.ToInt32(row[ColIndexProductColourR]);
					rowp.ProductColourG = Convert.ToInt32(row[ColIndexProductColourG]);
					rowp.ProductColourB = Convert.ToInt32(row[ColIndexProductColourB]);
					// Color.FromArgb throws ArgumentException when a channel is outside 0 to 255.
					// Imported products always get black text and IsSurfaceOnly false.
					rowp.ProductColour = Color.FromArgb(rowp.ProductColourR, rowp.ProductColourG, rowp.ProductColourB);
					rowp.ProductTextColourR = 0;
					rowp.ProductTextColourG = 0;
					rowp.ProductTextColourB = 0;
					rowp.ProductTextColour = Color.FromArgb(rowp.ProductTextColourR, rowp.ProductTextColourG, rowp.ProductTextColourB);
					rowp.IsSurfaceOnly = false;
					dataSet.Product.Rows.Add(rowp);
				}

				// Example: rows (R1,T1,P1,6), (R1,T1,P1,9), (R1,T1,P2,6) give one range, one type,
				// products P1 and P2, and lengths 6 and 9. In the third row the length differs
				// from the previous row's, but 6 is already present and is not added again.
				if (doAdd || (string)row[ColIndexProductLength] != currentLength)
				{
					// Lengths are kept per type, not per product, and only for types whose
					// has-length column is not "0".
					if ((string)row[ColIndexProductTypeHasLength] != "0")
					{
						try
						{
							BLASTPlanSystem.Datasets.DSProduct.ProductTypeLengthsRow rowpl = dataSet.ProductTypeLengths.NewProductTypeLengthsRow();
							rowpl.ProductRangeId = (string)row[ColIndexProductRangeId];
							rowpl.ProductTypeId = (string)row[ColIndexProductTypeId];
							rowpl.Length = Convert.ToDecimal(row[ColIndexProductLength]);
							rowpl.Length = Convert.ToDecimal(row[ColIndexProductLength]);
							// The lookup keeps each range, type and length triple unique across
							// the whole table, which the previous-row check alone cannot do for
							// repeats that are not adjacent.
							if (dataSet.ProductTypeLengths.FindByProductRangeIdProductTypeIdLength(rowpl.ProductRangeId, rowpl.ProductTypeId, rowpl.Length) == null)
							{
								dataSet.ProductTypeLengths.Rows.Add(rowpl);
							}
						}
						catch
						{
						}


					}
				}






				// Updated only after all checks, so the next row is compared with this one.
				currentRangeId = (string)row[ColIndexProductRangeId];
				currentProductTypeId = (string)row[ColIndexProductTypeId];
				currentProductId = (string)row[ColIndexProductId];
				currentLength = (string)row[ColIndexProductLength];
			}



			return dataSet;
		}


	}
}
