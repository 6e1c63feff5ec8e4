using System.IO;
using System.Xml.Serialization;
using Obdetec.Cubed.Structures.Query;

namespace Obdetec.Cubed.Engine.QueryModel
{
    /// <summary>
    /// Builds an update from its parsed parts and writes updates as XML.
    /// </summary>
    public class UpdateBuilder : MDMUpdateHelper
    {
        /// <summary>
        /// A plain MDMUpdate holding what was set; the tuple and info are shared, not copied.
        /// </summary>
        public MDMUpdate Build()
        {
            MDMUpdate update = new MDMUpdate();
            update.Cube = Cube;
            update.StatementInfo = StatementInfo;
            update.Tuple = Tuple;
            update.NewValue = NewValue;
            return update;
        }

        public string SerializeUpdate(MDMUpdate update)
        {
            StringWriter writer = new StringWriter();
            new XmlSerializer(typeof(MDMUpdate), QueryBuilder.HelperTypes).Serialize(writer, update);
            return writer.ToString();
        }
    }
}
