/*
 * Fills an update statement. Each method writes one base property (NewValue, Cube, Tuple) and
 * returns its argument, and a later call overwrites the earlier value.
 */
using System;
using Obdetec.Cubed.Structures.Query;

namespace Obdetec.Cubed.Engine.QueryModel
{
    #region "Update Helper Classes"


    public class MDMUpdateHelper:MDMUpdate
    {
        public string setValue(string pvalue)
        {
            NewValue = pvalue;
            return pvalue;
        }
        public string setCube(string cubename)
        {
            Cube = cubename;
            return cubename;
        }

        public MDMTupleHelper addTuple(MDMTupleHelper tuple)
        {
            Tuple = tuple;
            return tuple;
        }
        

        #endregion

    }
}
