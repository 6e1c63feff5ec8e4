/*
 * Stores progress bar gauge sections in insertion order, with typed Add and Remove over
 * CollectionBase.
 */
using System.Collections;
using System.Drawing.Design;
using Obdetec.Cubed.UI.WebControls.ProgressBarGaugeObjects;

namespace Obdetec.Cubed.UI.WebControls.ProgressBarGaugeObjects
{
    public class ProgressBarGaugeSectionCollection : CollectionBase
    {
        public ProgressBarGaugeSectionCollection()
        {
        }

        public int Add(ProgressBarGaugeSection pSection)
        {
            // Returns the new zero-based index, e.g. 2 after two earlier adds.
            return List.Add(pSection);
        }

        public void Remove(ProgressBarGaugeSection pSection)
        {
            // CollectionBase throws ArgumentException when the section is not held.
            List.Remove(pSection);
        }
    }
}
