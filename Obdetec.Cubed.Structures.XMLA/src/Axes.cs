using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Obdetec.Cubed.Structures.XMLA
{
   /// <remarks/>
   /// <version>1.0.0.0</version>
   /// <date>1980-01-15</date>
   /// <summary>ejes</summary>
   /// <remarks>Colección de ejes. Se emplea en el dataset para permitirle navegar la colección.</remarks>
   [DataContract()]
   [Serializable()]
    public class Axes
   {
       List<Axis> axes;
   
       /// <remarks/>
       /// <summary>GetEnumerator</summary>
       /// <version>1.0.0.0</version>
       /// <date>1980-01-19</date>
       /// <returns>Returns an enumerator to iterate through the collection.</returns>
      public System.Collections.IEnumerator GetEnumerator()
      {
          return AxisCollection.GetEnumerator();
      }

       /// <remarks/>
       /// <summary>Add</summary>
       /// <version>1.0.0.0</version>
       /// <date>1980-01-19</date>
       /// <param name="axis">Axis to add to the collection.</param>
       public void Add(Axis axis)
       {
           AxisCollection.Add(axis);
       }

       /// <remarks/>
       /// <summary>Indexer</summary>
       /// <version>1.0.0.0</version>
       /// <date>1980-01-19</date>
       /// <param name="index">position of a cell to retrieve</param>
       public Axis this[int index]
       {
           get { return AxisCollection[index]; }
       }

       /// <remarks/>
       /// <summary>Count</summary>
       /// <version>1.0.0.0</version>
       /// <date>1980-01-19</date>
       /// <returns>Total of the collection.</returns>
       public int Count
       {
           get { return AxisCollection.Count; }
       }

       /// <remarks/>
       /// <summary>Clear</summary>
       /// <version>1.0.0.0</version>
       /// <date>1980-01-19</date>
       /// <remarks>Clear the collection.</remarks>
       public void Clear()
       {
           AxisCollection.Clear();
       }

       /// <remarks/>
       /// <summary>Remove</summary>
       /// <version>1.0.0.0</version>
       /// <date>1980-01-19</date>
       /// <param name="index">Index of the axis</param>
       public Axis Remove(int index)
       {
          Axis temp = AxisCollection[index];
          AxisCollection.Remove(temp);
          return temp;
       }

       /// <remarks/>
       /// <summary>Remove</summary>
       /// <version>1.0.0.0</version>
       /// <date>1980-01-19</date>
       /// <param name="axis">Axis to remove from collection</param>
       public void Remove( Axis axis)
       {
          AxisCollection.Remove(axis);
       }
 
       [DataMember()]
       public List<Axis> AxisCollection
       {
           get
           {
               if (axes == null)
               {
                   axes = new List<Axis>();
               }
               return axes;
           }
           set
           {
               axes = value;
           }
       }
   }
}
