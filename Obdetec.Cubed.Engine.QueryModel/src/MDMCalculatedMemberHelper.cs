/*
 * Builds a calculated member. Its member, function and operations live in private helper fields,
 * and each one is copied onto the matching base property (Member, Function, Operations) whenever
 * it changes. Both operation methods wrap their argument in an MdmOperationMember and append it to
 * a private list. The base Operations list of strings is then refilled from that list. The get
 * method returns the private field, so a caller can keep editing a helper after attaching it.
 */
using System.Collections.Generic;
using Obdetec.Cubed.Structures.Query;

namespace Obdetec.Cubed.Engine.QueryModel
{
    public class MDMCalculatedMemberHelper :MDMCalculatedMember
    {
        private MDMMemberHelper member = new MDMMemberHelper();

        

        private MDMFunctionHelper function = new MDMFunctionHelper();

        private List<MdmOperationMember> operations = new List<MdmOperationMember>();

        public MDMMemberHelper addMember(string memberdimension, int memberdepth, string membername)
        {
            // Writes into the instance already held by the field instead of creating one, so a
            // second call overwrites the member returned by the first call.
            member.MemberDimension = memberdimension;
            member.MemberDepth = memberdepth;
            member.MemberName = membername;
            Member = member;
            return member;
        }


        public MDMMemberHelper addMember(MDMMemberHelper member)
        {
            this.member = member;
            Member = this.member;
            return member;
        }

        public MDMMemberHelper getMember()
        {
            return member;
        }

        public MDMFunctionHelper addFunction()
        {
            // A fresh helper each time, so parameters added to an earlier function do not carry
            // over.
            function = new MDMFunctionHelper();
            Function = function;
            return function;
        }

        public MDMFunctionHelper addFunction(MDMFunctionHelper function)
        {
            this.function = function;
            Function = this.function;
            return this.function;
        }

        /// <summary>
        /// Operations is rebuilt from every entry on each call, so it holds each operation once, in
        /// order, as its text.
        /// </summary>
        public MdmOperationMember[] addOperationToken(MDMOperationTokenHelper operationToken)
        {
            MdmOperationMember operation = new MdmOperationMember();
            operation.Member = operationToken;
            operations.Add(operation);
            Operations.Clear();
            foreach (MdmOperationMember m in operations)
            {
                Operations.Add(m.Member.ToString());
            }
            // ToArray returns a copy, so later additions do not change an array returned earlier.
            return operations.ToArray();
        }

        /// <summary>
        /// Same steps as addOperationToken. Here the entry wraps a member, whose text in Operations
        /// is its MemberName through MDMMemberHelper.ToString.
        /// </summary>
        public MdmOperationMember[] addOperationMember(MDMMemberHelper operationMember)
        {
            MdmOperationMember operation = new MdmOperationMember();
            operation.Member = operationMember;
            operations.Add(operation);
            Operations.Clear();
            foreach (MdmOperationMember m in operations)
            {
                Operations.Add(m.Member.ToString());
            }
            return operations.ToArray();
        }

    }
}
