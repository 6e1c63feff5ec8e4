/*
 * Carries one cell of a multidimensional result: its ordinal, numeric value, display attributes,
 * format string and expression. Most attributes come in pairs of a value and a bool flag; setting
 * the value raises the flag, and the flag can be cleared on its own. FmtValue renders Value
 * through FormatString, which falls back to F2 when unset. The constructor sets only Value, so a
 * new cell has every flag false and every string null.
 */
using System;
using System.Runtime.Serialization;

namespace Obdetec.Cubed.Structures.XMLA
{
     /// <remarks/>
     /// <version>1.0.0.0</version>
     /// <date>1980-01-19</date>
     /// <summary>Celda</summary>
     /// <remarks>Clase que especifica una celda de un dataset derivado de la estructura ADOMD de MSAS.</remarks>
     [DataContract()]
     [Serializable()]
     public class Cell
     {
        /// <summary>
        /// Paired value/flag fields cover CellOrdinal, BackColor, ForeColor, FontSize, FontFlags,
        /// NonEmptyBehavior, SolveOrder, Updateable and Visible. A value setter raises its flag,
        /// and only the flag's own setter lowers it, because a default such as 0 cannot by itself
        /// show whether a value was assigned.
        /// </summary>
        private System.UInt32 _cellordinal;
        private bool _cellordinalspecified;
        private double _value;
        private string _backcolor;
        private bool _backcolorspecified;
        private string _forecolor;
        private bool _forecolorspecified;
        /// <summary>
        /// FontName and Expression have no flag, so for them null is the only sign of being unset.
        /// </summary>
        private string _fontname;
        private ushort _fontsize;
        private bool _fontsizespecified;
        private uint _fontflags;
        private bool _fontflagsspecified;
        private string _formatstring;
        private ushort _nonemptybehavior;
        private bool _nonemptybehaviorspecified;
        private uint _solveorder;
        private bool _solveorderspecified;
        private uint _updateable;
        private bool _updateablespecified;
        private uint _visible;
        private bool _visiblespecified;
        private string _expression;

         /// <summary>
         /// Zero matches the field's default, so this leaves the object as it would be anyway; all
         /// flags start false.
         /// </summary>
         public Cell()
         {
             Value = 0;
         }

        /// <remarks/>
        [DataMember()]
        public System.UInt32 CellOrdinal {
            get {
                return this._cellordinal;
            }
            set {
                this._cellordinal = value;
                // The flag is raised on every assignment, including 0. For example, CellOrdinal =
                // 0 keeps the value at 0 but turns CellOrdinalSpecified from false to true, so
                // true means assigned, not nonzero.
                this._cellordinalspecified = true;
            }
        }

        /// <remarks/>
        [DataMember()]
        public bool CellOrdinalSpecified {
            get {
                return this._cellordinalspecified;
            }
            set {
                // Writing the flag never changes the stored ordinal: after CellOrdinal = 7,
                // setting this to false still leaves 7 in the field.
                this._cellordinalspecified = value;
            }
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
                // Formats through the FormatString property rather than the field, so the F2
                // fallback applies. A Value of 1234.5 with no format string gives 1234.50, with
                // the current culture's decimal separator. A format that double.ToString rejects
                // makes this getter throw FormatException.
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
                this._backcolorspecified = true;
            }
        }

        /// <remarks/>
        [DataMember()]
        public bool BackColorSpecified {
            get {
                return this._backcolorspecified;
            }
            set {
                this._backcolorspecified = value;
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
                this._forecolorspecified = true;
            }
        }

        /// <remarks/>
        [DataMember()]
        public bool ForeColorSpecified {
            get {
                return this._forecolorspecified;
            }
            set {
                this._forecolorspecified = value;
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
        public ushort FontSize {
            get {
                return this._fontsize;
            }
            set {
                this._fontsize = value;
                // As with every paired setter, FontSize = 0 still marks the size as specified.
                this._fontsizespecified = true;
            }
        }

        /// <remarks/>
        [DataMember()]
        public bool FontSizeSpecified {
            get {
                return this._fontsizespecified;
            }
            set {
                this._fontsizespecified = value;
            }
        }

        /// <remarks/>
        [DataMember()]
        public uint FontFlags {
            get {
                return this._fontflags;
            }
            set {
                this._fontflags = value;
                this._fontflagsspecified = true;
            }
        }

        /// <remarks/>
        [DataMember()]
        public bool FontFlagsSpecified {
            get {
                return this._fontflagsspecified;
            }
            set {
                this._fontflagsspecified = value;
            }
        }

        /// <remarks/>
        [DataMember()]
        public string FormatString {
            get {
                // Null and empty are both replaced by F2, and the replacement is written back to
                // the field. After the first read the field itself holds F2, and anything that
                // reads the property, such as a serializer, sees F2.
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
        public ushort NonEmptyBehavior {
            get {
                return this._nonemptybehavior;
            }
            set {
                this._nonemptybehavior = value;
                this._nonemptybehaviorspecified = true;
            }
        }

        /// <remarks/>
        [DataMember()]
        public bool NonEmptyBehaviorSpecified {
            get {
                return this._nonemptybehaviorspecified;
            }
            set {
                this._nonemptybehaviorspecified = value;
            }
        }

        /// <remarks/>
        [DataMember()]
        public uint SolveOrder {
            get {
                return this._solveorder;
            }
            set {
                this._solveorder = value;
                this._solveorderspecified = true;
            }
        }

        /// <remarks/>
        [DataMember()]
        public bool SolveOrderSpecified {
            get {
                return this._solveorderspecified;
            }
            set {
                this._solveorderspecified = value;
            }
        }

        /// <remarks/>
        [DataMember()]
        public uint Updateable {
            get {
                return this._updateable;
            }
            set {
                this._updateable = value;
                this._updateablespecified = true;
            }
        }

        /// <remarks/>
        [DataMember()]
        public bool UpdateableSpecified {
            get {
                return this._updateablespecified;
            }
            set {
                this._updateablespecified = value;
            }
        }

        /// <remarks/>
        [DataMember()]
        public uint Visible {
            get {
                return this._visible;
            }
            set {
                this._visible = value;
                this._visiblespecified = true;
            }
        }

        /// <remarks/>
        [DataMember()]
        public bool VisibleSpecified {
            get {
                return this._visiblespecified;
            }
            set {
                this._visiblespecified = value;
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
