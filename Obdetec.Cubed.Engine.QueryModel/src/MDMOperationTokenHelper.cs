using Obdetec.Cubed.Structures.Query;

namespace Obdetec.Cubed.Engine.QueryModel
{
    /// <summary>
    /// Operator or number inside a calculated member's operation.
    /// </summary>
    public class MDMOperationTokenHelper : MdmOperationToken
    {
        public MDMOperationTokenHelper(string token)
        {
            Token = token;
        }

        /// <summary>
        /// The token text, as stored in MDMCalculatedMember.Operations.
        /// </summary>
        public override string ToString()
        {
            return Token;
        }
    }
}
