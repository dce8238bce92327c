/*
 * Sets one appSettings entry in hotcopy.exe.config, which sits in the same folder as the running
 * assembly. Write loads the XML and overwrites the value of every add element whose key matches.
 * If none matched, it appends a new add element, then saves the file. Each call does a full load
 * and save.
 */
using System.Reflection;
using System.IO;
using System.Xml;

namespace RalmeTix.hotcopy {
	public class WriteConfig {
		public WriteConfig() {
		}

		public void Write(string key, string val) {
			int fResult = 0;
			try {
				Assembly a = Assembly.GetExecutingAssembly();
				string fPath = a.Location;
				string fDir = Path.GetDirectoryName(fPath);
				FileInfo Finfo = new FileInfo(fDir + @"\hotcopy.exe.config");

				//app.config読み込み
				XmlDocument xDoc = new XmlDocument();
				// With no resolver, the loader does not fetch external DTDs or entities that the
				// file refers to.
				xDoc.XmlResolver = null;
				xDoc.Load(Finfo.FullName);

				//configuration-appSettings-add Nodeのループ
				XmlNode xNodeList = xDoc["configuration"]["appSettings"];
				foreach (XmlNode Node in xNodeList) {
					if ("add" == Node.Name) {
						if (key == Node.Attributes.GetNamedItem("key").Value) {
							Node.Attributes.GetNamedItem("value").Value = val;
							// The loop keeps going after a match, so duplicate keys all receive
							// the new value.
							fResult = 1;
						}
					}
				}

				//ノードが存在しない場合の処理
				if (fResult == 0) {
					//追加するノードを作成
					XmlNode RootNode = xDoc.SelectSingleNode("/configuration/appSettings");
					XmlNode node = xDoc.CreateNode(XmlNodeType.Element, "add", "");
					// Both attributes are created empty and filled by position: item 0 is the key
					// and item 1 is the value.
					XmlAttribute attr1 = xDoc.CreateAttribute("key");
					XmlAttribute attr2 = xDoc.CreateAttribute("value");
					node.Attributes.Append(attr1);
					node.Attributes.Append(attr2);
					node.Attributes.Item(0).Value = key;
					node.Attributes.Item(1).Value = val;
					RootNode.AppendChild(node);
				}

				//ロードしたXMLファイルに変更を上書き保存
				xDoc.Save(Finfo.FullName);
			}
			catch (System.Exception eX) {
				throw eX;
			}
		}
	}
}
