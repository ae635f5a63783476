/*
 * Keeps a list of entries in a text file under Unity's persistent data path, each written with a
 * trailing semicolon. Appending and overwriting create the directory first. GetAllOrders returns
 * null when the file is missing and otherwise splits on semicolons, which leaves an empty final
 * element after the last separator.
 */
using UnityEngine;
using System.IO;
using System.Text;

public static  class OrderManager  {

	public static string orderRecordPath = Application.persistentDataPath + "/register.txt";

	//文件末尾添加
	public static void AppendRigisterInfo(string info)
	{
		var path = Path.GetDirectoryName(orderRecordPath);  
		if(!Directory.Exists(path))  
		{  
			Directory.CreateDirectory(path);  
		}  
		File.AppendAllText(orderRecordPath, info + ";");
	}

	//覆盖内容
	public static void WriteRigisterInfo(string info)
	{
		var path = Path.GetDirectoryName(orderRecordPath);  
		if(!Directory.Exists(path))  
		{  
			Directory.CreateDirectory(path);  
		}  
		File.WriteAllText(orderRecordPath, info + ";");
	}

	public static string[] GetAllOrders()
	{
		if (!File.Exists (orderRecordPath)) {
			return null;
		}

		var str = File.ReadAllText (orderRecordPath);
		return str.Split (';');
	}

	public static void UpdateOrderRecords(string removeItem)
	{
		var items = GetAllOrders ();
		if (items == null) {
			return;
		}
		var stringBuilder = new StringBuilder ();
		// Every entry equal to removeItem is dropped, not just the first; the rest are written
		// back in order.
		foreach (var item in items) {
			if (item != removeItem) {
				stringBuilder.Append (item + ";");
			}
		}
		var path = Path.GetDirectoryName(orderRecordPath);  
		if(!Directory.Exists(path))  
		{  
			Directory.CreateDirectory(path);  
		}  
		File.WriteAllText(orderRecordPath, stringBuilder.ToString());
	}

}
