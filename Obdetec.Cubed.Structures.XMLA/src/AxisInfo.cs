/*
 * Names an axis and lists the dimension descriptions that sit on it, as a serializable data
 * contract.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Obdetec.Cubed.Structures.XMLA
{
   /// <remarks/>
   /// <version>1.0.0.0</version>
   /// <date>1980-01-20</date>
   /// <summary>AxisInfo</summary>
   [DataContract()]
   [Serializable()]
    public class AxisInfo
   {
       private string name;
       private List<DimensionInfo> _dimensions;
   
       /// <remarks/>
       [DataMember()]
       public string Name
       {
           get { return name; }
           set { name = value; }
       }

       /// <remarks/>
       [DataMember()]
       public List<DimensionInfo> Dimensions
       {
           // Reading Dimensions never yields null: a null field, including one set through the
           // setter, is replaced by a new empty list on the next read.
           get { if (_dimensions == null) { _dimensions = new List<DimensionInfo>();} return _dimensions; }
           set { _dimensions = value; }
       }
   }
}
