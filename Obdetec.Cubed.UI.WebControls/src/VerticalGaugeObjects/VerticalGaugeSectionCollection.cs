/*
 * Stores vertical gauge sections in insertion order, with typed Add and Remove over
 * CollectionBase.
 */
using System.Collections;
using System.Collections.Generic;
using System.Drawing.Design;
using Obdetec.Cubed.UI.WebControls.VerticalGaugeObjects;

namespace Obdetec.Cubed.UI.WebControls.VerticalGaugeObjects
{
    public class VerticalGaugeSectionCollection : CollectionBase
    {
        public VerticalGaugeSectionCollection()
        {

        }

        public int Add(VerticalGaugeSection pSection)
        {
            // Yields the zero-based slot used: the first section added gets 0.
            return List.Add(pSection);
        }

        public void Remove(VerticalGaugeSection pSection)
        {
            // Drops only the first matching entry and throws ArgumentException if none matches.
            List.Remove(pSection);
        }
    }
}
