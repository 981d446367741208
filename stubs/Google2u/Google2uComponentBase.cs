// Replacement for the Google2u spreadsheet importer's runtime types (the library is not on this
// machine). In the editor the importer fills each table component from its sheet; here a table that
// wakes with no rows reads Resources/DB/<TableClassName>.csv, one row a line, first cell the row id.
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;
using UnityEngine;

namespace Google2u
{
	public interface IGoogle2uRow
	{
	}

	public interface IGoogle2uDB
	{
	}

	public class Google2uComponentBase : MonoBehaviour
	{
		public virtual void AddRowGeneric(List<string> input)
		{
		}

		public virtual void Clear()
		{
		}

		protected virtual void Awake()
		{
			ICollection rows = GetType().GetField("Rows")?.GetValue(this) as ICollection;
			if (rows != null && rows.Count > 0)
			{
				return;
			}
			string path = Path.Combine(Resources.RootPath, "DB", GetType().Name + ".csv");
			if (!File.Exists(path))
			{
				return;
			}
			Clear();
			foreach (List<string> cells in ReadCsv(File.ReadAllText(path)))
			{
				AddRowGeneric(cells);
			}
		}

		// Comma-separated cells; a cell in double quotes may hold commas, line breaks and "" for a quote.
		public static List<List<string>> ReadCsv(string text)
		{
			List<List<string>> lines = new List<List<string>>();
			List<string> cells = new List<string>();
			StringBuilder cell = new StringBuilder();
			bool quoted = false;
			for (int i = 0; i < text.Length; i++)
			{
				char c = text[i];
				if (quoted)
				{
					if (c == '"' && i + 1 < text.Length && text[i + 1] == '"')
					{
						cell.Append('"');
						i++;
					}
					else if (c == '"')
					{
						quoted = false;
					}
					else
					{
						cell.Append(c);
					}
				}
				else if (c == '"')
				{
					quoted = true;
				}
				else if (c == ',')
				{
					cells.Add(cell.ToString());
					cell.Clear();
				}
				else if (c == '\n')
				{
					cells.Add(cell.ToString());
					cell.Clear();
					lines.Add(cells);
					cells = new List<string>();
				}
				else if (c != '\r')
				{
					cell.Append(c);
				}
			}
			if (cell.Length > 0 || cells.Count > 0)
			{
				cells.Add(cell.ToString());
				lines.Add(cells);
			}
			return lines;
		}
	}
}
