using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;


namespace Google2u
{
	/// <summary>
	/// One item for sale in a vending machine: the machine ("A" or "B", the names of
	/// VendingMachineUIManager.E_VendingType), the item id from ItemData and its price in the money
	/// shown by CoinManager. The row id column is passed in but never stored.
	/// </summary>
	[Serializable]
	public class VendingMachineListRow : IGoogle2uRow
	{
		#region Column & Members
		public string VendingType;
		public string Item_ID;
		public int Price;

		#endregion

		#region System
		public VendingMachineListRow( string _ID, string _VendingType, string _Item_ID, string _Price )
		{

			VendingType = _VendingType;
			Item_ID = _Item_ID;
			int _priceResult;
			// Invariant culture, so "1,000" reads as 1000 whatever the player's locale; a failed
			// parse logs and leaves 0, which the machine treats as free.
			if ( int.TryParse( _Price, NumberStyles.Any, CultureInfo.InvariantCulture, out _priceResult ) )
			{
				Price = _priceResult;
			}
			else
			{
				Debug.LogError( "Failed To Convert Price string: " + _Price + " to int" );
			}
		}

		#endregion

		#region Generic
		public int Length
		{
			get
			{
				return 3;
			}
		}

		public string this[ int i ]
		{
			get
			{
				return GetStringDataByIndex(i);
			}
		}

		/// <summary>
		/// 0 is VendingType, 1 is Item_ID, 2 is Price; any other index returns an empty string.
		/// </summary>
		public string GetStringDataByIndex( int index )
		{
			string returnString = string.Empty;

			switch ( index )
			{
				case 0:
					returnString = VendingType.ToString();
				break;

				case 1:
					returnString = Item_ID.ToString();
				break;

				case 2:
					returnString = Price.ToString();
				break;
			}
			return returnString;
		}

		/// <summary>
		/// Column names must match exactly, case included; an unknown name returns an empty string.
		/// </summary>
		public string GetStringData( string colID )
		{
			string returnString = string.Empty;

			switch ( colID )
			{
				case "VendingType":
					returnString = VendingType.ToString();
				break;

				case "Item_ID":
					returnString = Item_ID.ToString();
				break;

				case "Price":
					returnString = Price.ToString();
				break;
			}
			return returnString;
		}

		#endregion

		#region Debug

		public override string ToString()
		{
			return string.Empty + "{VendingType : " + VendingType.ToString() + "} " +
				"{Item_ID : " + Item_ID.ToString() + "} " +
				"{Price : " + Price.ToString() + "} " +
				"";
		}

		#endregion
	}

	public class VendingMachineList : Google2uComponentBase, IGoogle2uDB
	{
		/// <summary>
		/// Enum order is the row position, so V_1 must be the first row added. The machine screen reads
		/// Rows in order and keeps the rows of its own VendingType, so the ids only name rows.
		/// </summary>
		public enum rowIds
		{
			V_1, 
			V_2, 
			V_3, 
			V_4, 
			V_5, 
			V_6, 
			V_7, 
			V_8, 
			V_9, 
			V_10, 
		}

		/// <summary>
		/// Kept in the same order as rowIds.
		/// </summary>
		public string[] rowNames = new string[]
		{
			"V_1", // 0
			"V_2", // 1
			"V_3", // 2
			"V_4", // 3
			"V_5", // 4
			"V_6", // 5
			"V_7", // 6
			"V_8", // 7
			"V_9", // 8
			"V_10", // 9
		};

		public List<VendingMachineListRow> Rows = new List<VendingMachineListRow>();

		#region Access

		public IGoogle2uRow GetGenRow( string in_RowString )
		{
			IGoogle2uRow data = null;
			try
			{
				data = this.Rows[ (int)Enum.Parse( typeof(rowIds), in_RowString ) ];
			}
			catch ( System.ArgumentException )
			{
				Debug.LogError( in_RowString + " is not a member of the rowIds enumeration." );
			}
			return data;
		}

		public IGoogle2uRow GetGenRow( rowIds in_RowID )
		{
			IGoogle2uRow data = null;
			try
			{
				data = this.Rows[ (int)in_RowID ];
			}
			catch ( System.ArgumentOutOfRangeException exp )
			{
				Debug.LogError( in_RowID + " not found: " + exp.Message );
			}
			return data;
		}

		public VendingMachineListRow GetRow( rowIds in_RowID )
		{
			VendingMachineListRow data = null;
			try
			{
				data = this.Rows[ (int)in_RowID ];
			}
			catch ( System.ArgumentOutOfRangeException exp )
			{
				Debug.LogError( in_RowID + " not found: " + exp.Message );
			}
			return data;
		}

		public VendingMachineListRow GetRow( string in_RowString )
		{
			VendingMachineListRow data = null;
			try
			{
				data = this.Rows[ (int)Enum.Parse( typeof(rowIds), in_RowString ) ];
			}
			catch ( System.ArgumentException )
			{
				Debug.LogError( in_RowString + " is not a member of the rowIds enumeration." );
			}
			return data;
		}
		#endregion

		/// <summary>
		/// Expects at least four cells: id, vending type, item id, price; fewer throws.
		/// </summary>
		public override void AddRowGeneric( List<string> input )
		{
			Rows.Add( new VendingMachineListRow( input[ 0 ], input[ 1 ], input[ 2 ], input[ 3 ] ) );
		}

		public override void Clear()
		{
			this.Rows.Clear();
		}
	}
}
