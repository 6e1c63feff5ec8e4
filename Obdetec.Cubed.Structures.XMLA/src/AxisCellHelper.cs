using System.Collections.Generic;

namespace Obdetec.Cubed.Structures.XMLA
{
	/// <remarks/>
	/// <version>1.0.0.0</version>
	/// <date>1980-01-27</date>
	/// <summary>ClaseAuxiliarDeEstructuraRelacionaMasiva</summary>
	/// <remarks/>
	public class AxisCellHelper
	{
		/// <summary>
		/// Maps each axis number, 0 to axiscount-1, to the member currently selected on that axis.
		/// </summary>
		Dictionary<int,int> _axismembers;

        /// <remarks/>
        /// <summary>Constructor for the class.</summary>
        /// <param name="axiscount">Number of axes in the dataset.</param>
		public AxisCellHelper(int axiscount)
		{
			_axismembers = new Dictionary<int,int>();

			for (int i = 0; i < axiscount; i++)
			{
				// Every axis starts at member 0. With axiscount 0 or less the map stays empty.
				_axismembers.Add(i,0);
			}
		}

        /// <remarks/>
        /// <summary>Obtains the current cell indexes for referencing the current cell in the collection.</summary>
		public int[] CellIndices
		{
			get
			{
				List<int> temp = new List<int>();

				// Stops at the first missing axis number and returns the values in axis order.
				// Example: with three axes and AddSelectedMember(1, 4), the result is {0, 4, 0},
				// which matches a CellData key "0-4-0".
				for (int i = 0; _axismembers.ContainsKey(i); i++)
				{
					temp.Add(_axismembers[i]);
				}

				return temp.ToArray();
			}
		}

        /// <remarks/>
        /// <summary>Advances the current cell by selecting a member from a specific axis.</summary>
        /// <param name="axis">The axis member to use.</param>
        /// <param name="member">The member ordinal.</param>
		public void AddSelectedMember(int axis, int member)
		{
			// An axis number outside the constructor's range is ignored without an error.
			if( _axismembers.ContainsKey( axis ))
			{
				_axismembers[axis] = member;
			}
		}
	}
}
