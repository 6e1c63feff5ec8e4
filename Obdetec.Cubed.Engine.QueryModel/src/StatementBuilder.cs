/*
 * Sends a statement to a serializer chosen by its StatementType: queries go to QueryBuilder and
 * updates to UpdateBuilder. The overload with a location handles queries only and passes the
 * location on. The string overload returns the serialized text.
 */
using Obdetec.Cubed.Structures.Query;

namespace Obdetec.Cubed.Engine.QueryModel
{
    public class StatementBuilder:MDMStatement
    {


        //serializing the statement into xml
        public void SerializeStatement(MDMQuery statement,string location)
        {
            // Any other statement type does nothing here. A null statement throws
            // NullReferenceException when this property is read.
            if (statement.StatementType == MDMStatementTypes.Query)
            {
                QueryBuilder qb = new QueryBuilder();
                qb.SerializeQuery( statement,location);
                
            }
        }

        public string SerializeStatement(MDMStatement statement)
        {
            if(statement!=null)
            {
                if (statement.StatementType == MDMStatementTypes.Query)
            {
                QueryBuilder qb = new QueryBuilder();
                // The cast to MDMQuery depends on StatementType agreeing with the object's actual
                // runtime type.
                return qb.SerializeQuery((MDMQuery)statement);

                }

                if (statement.StatementType == MDMStatementTypes.Update)
                {
                    UpdateBuilder ub = new UpdateBuilder();
                    return ub.SerializeUpdate((MDMUpdate)statement);

                } 
            }
            // Reached for a null statement or any type other than Query and Update.
            return "";
        }
    }
}
