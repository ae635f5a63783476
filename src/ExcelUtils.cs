/*
 * Turns a parsed ExcelDataSet into a System.Data DataSet, with one DataTable per sheet in the same
 * order. Each table gets unnamed columns, which DataTable names Column1, Column2 and so on, and
 * one row per source row.
 */
using UnityEngine;
using System.Data;
using Pk2Proto;

public class ExcelUtils : ScriptableObject
{
    /// <summary>
    /// 导表数据转DataSet
    /// </summary>
    /// <param name="dataSet">导表数据</param>
    /// <returns></returns>
    public static DataSet ConvertDataSet(ExcelDataSet dataSet)
    {
        DataSet set = new DataSet();
        for (int i = 0; i < dataSet.Tables.Count; i++)
        {
            ExcelDataTable excelTable = dataSet.Tables[i];
            DataTable table = new DataTable();
            // The first row sets the column count for the whole table, so cells beyond that count
            // in later rows are not copied.
            int cols = dataSet.Tables[i].Rows[0].Cells.Count;
            int rows = dataSet.Tables[i].Rows.Count;
            for (int c = 0; c < cols; c++)
            {
                table.Columns.Add(new DataColumn());
            }
            for (int row = 0; row < rows; row++)
            {
                object[] cellValues = new object[cols];
                for (int cell = 0; cell < cols; cell++)
                {
                    // Cells are stored as plain objects, with no conversion.
                    cellValues[cell] = excelTable.Rows[row].Cells[cell];
                }
                table.Rows.Add(cellValues);
            }
            set.Tables.Add(table);
        }
        return set;
    }

}
