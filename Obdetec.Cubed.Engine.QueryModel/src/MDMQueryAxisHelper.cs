/*
 * Builds one query axis. The named constructor maps a type keyword to an MDMQueryAxisType and sets
 * AxisName. The set and function helpers sit in private fields and are copied onto the base Set
 * and SetFunction properties. The parameterless constructor leaves name and type unset, and
 * MDMQueryHelper.addSlicer uses it that way.
 */
using Obdetec.Cubed.Structures.Query;

namespace Obdetec.Cubed.Engine.QueryModel
{
    #region "Query Helper Classes"


    public class MDMQueryAxisHelper:MDMQueryAxis
    {
        MDMSetHelper set;
    MDMFunctionHelper setfunction;

        public MDMQueryAxisHelper()
        {
        }
        
        /// <summary>
        /// Any type other than those named, including null or different case, falls back to
        /// Rows. SLICER has no position, so it is None.
        /// </summary>
        public MDMQueryAxisHelper(string name,string type)
        {
            AxisName = name;
            switch (type)
            {
                case "ROWS":
                    AxisType = MDMQueryAxisType.Rows;
            break;
                case "COLUMNS":
                    AxisType = MDMQueryAxisType.Columns;
            break;
                case "PAGES":
                    AxisType = MDMQueryAxisType.Pages;
            break;
                case "CHAPTERS":
                    AxisType = MDMQueryAxisType.Chapters;
            break;
                case "SECTIONS":
                    AxisType = MDMQueryAxisType.Sections;
            break;
                case "SLICER":
                    AxisType = MDMQueryAxisType.None;
            break;

            default:
                    AxisType = MDMQueryAxisType.Rows;
            break;
            }
        }

        /// <summary>
        /// Returns null until one of the addSet overloads has run.
        /// </summary>
        public MDMSetHelper getSet()
        {
            return set;
        } 

        /// <summary>
        /// Replaces any earlier set on both the field and Set, so tuples added to the old helper
        /// are no longer part of this axis.
        /// </summary>
        public MDMSetHelper addSet()
        {
            set = new MDMSetHelper();
            Set = set;
            return set;
        }

        public MDMSetHelper addSet(MDMSetHelper set)
        {
            this.set = set;
            Set = set;
            return this.set;
        }

        /// <summary>
        /// Like addSet, each call replaces the previous function on both the field and SetFunction.
        /// </summary>
        public MDMFunctionHelper addFunction()
        {
            setfunction = new MDMFunctionHelper();
            SetFunction = setfunction;
            return setfunction;
        }

        public MDMFunctionHelper addFunction(MDMFunctionHelper function)
        {
            setfunction = function;
            SetFunction = setfunction;
            return setfunction;
        }
    }

        #endregion
}
