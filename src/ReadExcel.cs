/*
 * Loads a TextAsset through ResourceManager, parses its bytes as a protobuf ExcelDataSet, and
 * hands the result to ExcelUtils for conversion into a DataSet.
 */
using UnityEngine;
using System.Data;

public class ReadExcel
{
    public ReadExcel() { }

    /// <summary>
    /// 读取Excel
    /// </summary>
    /// <param name="ExcelPath">Excel路径</param>
    /// <returns>返回DataSet</returns>
    public static DataSet GameReadExcel(string ExcelPath)
    {
        TextAsset textAsset = ResourceManager.Instance.Load<TextAsset>(ExcelPath);

        Pk2Proto.ExcelDataSet excelDataSet = Pk2Proto.ExcelDataSet.Parser.ParseFrom(textAsset.bytes);
        DataSet dataSet = ExcelUtils.ConvertDataSet(excelDataSet);
        return dataSet;
    }
}
