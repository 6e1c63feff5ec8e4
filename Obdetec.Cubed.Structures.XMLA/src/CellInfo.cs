/*
 * Holds a cell's value and display attributes as plain properties with no "specified" flags and no
 * ordinal. Several attributes use different types from Cell: FontSize is double, FontFlags and
 * NonEmptyBehavior are strings, SolveOrder is int, and Updateable and Visible are bool. FmtValue
 * formats Value with FormatString, which falls back to F2 when unset.
 */
using System;
using System.Runtime.Serialization;

namespace Obdetec.Cubed.Structures.XMLA
{
     /// <remarks/>
     /// <version>1.0.0.0</version>
     /// <date>1980-01-19</date>
     /// <summary>Información de celda</summary>
     /// <remarks>Clase que especifica una celda de un dataset derivado de la estructura ADOMD de MSAS.</remarks>
     [DataContract()]
     [Serializable()]
     public class CellInfo
     {
        private double _value;
        private string _backcolor;
        private string _forecolor;
        private string _fontname;
        /// <summary>
        /// Without flags, an unassigned FontSize reads as 0 and an unassigned string reads as null,
        /// so these cannot be told apart from values that were set deliberately.
        /// </summary>
        private double _fontsize;
        private string _fontflags;

        private string _formatstring;
        private string _nonemptybehavior;
        private int _solveorder;
        /// <summary>
        /// Updateable and Visible default to false until they are set.
        /// </summary>
        private bool _updateable;
        private bool _visible;
        private string _expression;

         /// <summary>
         /// Only Value is assigned, and it is set to zero, which the field already holds by
         /// default.
         /// </summary>
         public CellInfo()
         {
             Value = 0;
         }

         /// <remarks/>
        [DataMember()]
        public double Value {
            get {
                return _value;
            }
            set {
                _value = value;
            }
        }
		
		/// <remarks/>
        /// <summary>get the formatted value of the cell</summary>
        [DataMember()]
        public string FmtValue
        {
			get {
                // Goes through the FormatString getter, so an unset format gives F2. For example,
                // a Value of 0 gives 0.00, with the current culture's decimal separator.
                return _value.ToString(this.FormatString);
			}
        }

        /// <remarks/>
        [DataMember()]
        public string BackColor {
            get {
                return this._backcolor;
            }
            set {
                this._backcolor = value;
            }
        }

        /// <remarks/>
        [DataMember()]
        public string ForeColor {
            get {
                return this._forecolor;
            }
            set {
                this._forecolor = value;
            }
        }

        /// <remarks/>
        [DataMember()]
        public string FontName {
            get {
                return this._fontname;
            }
            set {
                this._fontname = value;
            }
        }

        /// <remarks/>
        [DataMember()]
        public double FontSize {
            get {
                return this._fontsize;
            }
            set {
                this._fontsize = value;
            }
        }

        /// <remarks/>
        [DataMember()]
        public string FontFlags {
            get {
                return this._fontflags;
            }
            set {
                this._fontflags = value;
            }
        }

        /// <remarks/>
        [DataMember()]
        public string FormatString {
            get {
                // The F2 fallback is stored back into the field, so later reads and any serialized
                // copy carry F2 instead of null or empty.
                if (_formatstring == String.Empty || _formatstring == null)
                {
                    _formatstring = "F2";
                }
                return this._formatstring;
            }
            set {
                this._formatstring = value;
            }
        }

        /// <remarks/>
        [DataMember()]
        public string NonEmptyBehavior {
            get {
                return this._nonemptybehavior;
            }
            set {
                this._nonemptybehavior = value;
            }
        }

        /// <remarks/>
        [DataMember()]
        public int SolveOrder {
            get {
                return this._solveorder;
            }
            set {
                this._solveorder = value;
            }
        }

        /// <remarks/>
        [DataMember()]
        public bool Updateable {
            get {
                return this._updateable;
            }
            set {
                this._updateable = value;
            }
        }

        /// <remarks/>
        [DataMember()]
        public bool Visible {
            get {
                return this._visible;
            }
            set {
                this._visible = value;
            }
        }

        /// <remarks/>
        [DataMember()]
        public string Expression {
            get {
                return this._expression;
            }
            set {
                this._expression = value;
            }
        }
     }
}
