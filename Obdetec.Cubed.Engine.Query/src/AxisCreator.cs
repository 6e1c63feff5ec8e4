/*
 * Turns one parsed query axis into an Axis of tuples and members and attaches it to the data set,
 * either as a result axis or as the filter axis. CreateAxis takes one of two paths. An axis built
 * on a set function becomes a single generated member in a single tuple. An axis built on a set
 * walks each tuple's ranges or listed members and resolves them against the target cube's
 * measures, dimensions and calculated members. Along the way it applies dimension roles,
 * per-member denied roles and the root-user list from the settings; a violation ends the call with
 * false and a message in errors before anything is attached to mddataset. The private helpers
 * expand or search a member's subtree depth-first through the Children guids, which index the
 * dimension's member collection.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Obdetec.Cubed.Structures;
using Obdetec.Cubed.Structures.Query;
using Obdetec.Cubed.Structures.XMLA;
using Obdetec.Cubed.Engine.Functions;
using Obdetec.Cubed.Utilities.Logging;
using Obdetec.Cubed.Utilities;
using Obdetec.Cubed.AddIns;
using Obdetec.Cubed.Engine.Persistence;

namespace Obdetec.Cubed.Engine.Query
{
    /// <summary>
    /// Holds no state of its own; besides its arguments it reads only
    /// SettingsManager.Settings.RootUsers.
    /// </summary>
    public static class AxisCreator
    {
        /// <summary>
        /// Returns true after attaching the new axis to mddataset, or false after appending one
        /// message to errors. On every false path the axis has not yet been attached, so a failed
        /// call leaves mddataset's axes as they were. User, dimension, measure and member names are
        /// all compared after ToUpper, so matching ignores case. filteraxis chooses between
        /// appending to Axes and replacing FilterAxis, so a second filter axis overwrites the
        /// first.
        /// </summary>
        public static bool CreateAxis(ref MDDataSet mddataset, MDMQueryAxis thisaxis, bool allowfunctions, MDMCalculatedMember[] calculatedmembers, List<string> errors, Cube targetcube, bool filteraxis, string username)
        {
            // Create axis for data collection
            Axis axis = new Axis();
            axis.Name = thisaxis.AxisName;
            // The function path needs all three conditions: a SetFunction, a non-empty name and
            // allowfunctions. If any of them fails, the code falls through to the Set branch
            // below, so a disallowed function with no Set ends in the empty-axis error.
            if (thisaxis.SetFunction != null)
            {
                if (thisaxis.SetFunction.Name != String.Empty)
                {
                    if (allowfunctions)
                    {
                        // Set up XMLA function
                        FunctionType function = new FunctionType();
                        function.Name = thisaxis.SetFunction.Name;
                        // Type.GetType returns null when the name cannot be resolved, and that
                        // null is stored as it is.
                        function.ReturnType = Type.GetType(thisaxis.SetFunction.ReturnTypeName);
                        // Parameters are copied in their given order, with value and type passed
                        // through unchecked.
                        foreach (MDMFunctionParameter functionparam in thisaxis.SetFunction.Parameters)
                        {
                            // Set up parameter
                            FunctionParameterType parameter = new FunctionParameterType();
                            parameter.Value = functionparam.Param;
                            parameter.ValueType = functionparam.ParamType;
                            function.Parameters.Add(parameter);
                        }
                        axis.Function = function;
                        // Create member representing the function
                        MemberType functionmember = new MemberType();
                        functionmember.Caption = function.Name;
                        functionmember.Dimension = "Function Generated";
                        functionmember.LName = function.Name;
                        // The generated member has no counterpart in the cube, so it gets a fresh
                        // Guid as its unique name on each call; two calls for the same query
                        // produce different UNames.
                        functionmember.UName = Guid.NewGuid();
                        functionmember.Function = function;
                        functionmember.SolveOrder = 0;
                        // Create tuple for function
                        TupleType querytuple = new TupleType();
                        querytuple.Members.Add(functionmember);
                        // The function member becomes the axis's only tuple and only member, and
                        // no dimension or role check runs on this path.
                        axis.Tuples.Add(querytuple);
                        axis.Members.Add(functionmember);

                        // As with a set, a filter axis is stored as FilterAxis, not as a result axis.
                        if (!filteraxis)
                        {
                            mddataset.Axes.Add(axis);
                        }
                        else
                        {
                            mddataset.FilterAxis = axis;
                        }
                        return true;
                    }
                }
            }
            // Loop through each tuple
            if (thisaxis.Set != null)
            {
                // A Set with zero tuples is treated like a missing Set and reaches the empty-axis
                // error. A non-empty Set always attaches an axis, even when every tuple resolves
                // to nothing.
                if (thisaxis.Set.Tuples.Length > 0)
                {
                    foreach (MDMTuple thistuple in thisaxis.Set.Tuples)
                    {
                        // A tuple is read from its ranges when it has any, otherwise from its
                        // member list; a tuple with neither is skipped without an error.
                        if (thistuple.Ranges != null && thistuple.Ranges.Length > 0)
                        {
                            // Create tuple.
                            TupleType querytuple = new TupleType();
                            // Every range of this tuple adds its members into the same querytuple,
                            // so a tuple with two ranges yields one tuple holding both spans.
                            foreach (MDMRange thisrange in thistuple.Ranges)
                            {
                                // Fill tuple with all members from each range or measures range
                                if (thisrange.StartMember.MemberDimension.ToUpper() == "MEASURE" || thisrange.StartMember.MemberDimension.ToUpper() == "MEASURES")
                                {
                                    // Loop through each measure
                                    int startid = -1;
                                    int endid = -1;
                                    // The end name is matched only at an index after the start,
                                    // and the scan stops at the first such match. With measures
                                    // Sales, Cost, Profit, Units and a range from Cost to Units,
                                    // startid becomes 1 and endid becomes 3.
                                    for (int i = 0; i < targetcube.Measures.Count; i++)
                                    {
                                        if (startid == -1 && targetcube.Measures[i].Name.ToUpper().Equals(thisrange.StartMember.MemberName.ToUpper()))
                                        {
                                            startid = i;
                                        }
                                        else if (startid > -1 && targetcube.Measures[i].Name.ToUpper().Equals(thisrange.EndMember.MemberName.ToUpper()))
                                        {
                                            endid = i;
                                            break;
                                        }
                                    }
                                    // endid must be greater than startid, so a range whose end is
                                    // missing, comes before the start or names the start itself
                                    // adds nothing. In the example, the loop below adds Cost,
                                    // Profit and Units, including both ends.
                                    if (startid > -1 && endid < targetcube.Measures.Count && endid > startid)
                                    {
                                        for (int i = startid; i < endid + 1; i++)
                                        {
                                            MemberType member = new MemberType();
                                            member.Caption = targetcube.Measures[i].Name;
                                            // Measures take the fixed dimension name and use the
                                            // measure ID as the unique name, with no level number.
                                            member.Dimension = "MEASURES";
                                            member.LName = targetcube.Measures[i].Name;
                                            member.UName = targetcube.Measures[i].ID;
                                            querytuple.Members.Add(member);
                                            axis.Members.Add(member);
                                        }
                                    }
                                }
                                else
                                {
                                    // Get each member starting at start and finishing in endmember.  Start and End must be at same level.
                                    bool isauthorizeddim = false;
                                    // If the start member's dimension is not in the cube, the
                                    // range is skipped silently. The end member's dimension is
                                    // never consulted; only its name is matched within the start's
                                    // dimension.
                                    Dimension thisdimension = targetcube.Dimensions.List.Find(delegate(Dimension testdim)
                                    { return testdim.Name.ToUpper() == thisrange.StartMember.MemberDimension.ToUpper(); });
                                    if (thisdimension != null)
                                    {
                                        // Check for security! 
                                        isauthorizeddim = thisdimension.Roles.List.Exists(delegate(Role thisrole) 
                                        { return thisrole.Enabled && thisrole.Members.Exists(delegate(string testmember) 
                                        { return testmember.ToUpper() == username.ToUpper(); }); });
                                        if (thisdimension.Roles.Count < 1)
                                        {
                                            // if there is no security, all users roles are allowed.
                                            isauthorizeddim = true;
                                        }
                                        if (!isauthorizeddim)
                                        {
                                            // Users in the RootUsers setting pass the dimension
                                            // check, and any other user fails the whole query
                                            // here.
                                            if (!SettingsManager.Settings.RootUsers.Exists(delegate(string thisuser) { return thisuser.ToUpper() == username.ToUpper(); }))
                                            {
                                                errors.Add("Security Violation: User " + username + " is not permitted access to the dimension (" + thisdimension.Name + "). This query cannot be executed.");
                                                return false;
                                            }
                                        }

                                        // Get member start position
                                        int startid = -1;
                                        int endid = -1;
                                        // This is the same start/end scan as for measures, run
                                        // over the dimension's member list in its stored order, so
                                        // the span follows that order rather than the hierarchy.
                                        for (int i = 0; i < thisdimension.Members.Count; i++)
                                        {
                                            if (startid == -1 && thisdimension.Members[i].Name.ToUpper().Equals(thisrange.StartMember.MemberName.ToUpper()))
                                            {
                                                startid = i;
                                            }
                                            else if (startid > -1 && thisdimension.Members[i].Name.ToUpper().Equals(thisrange.EndMember.MemberName.ToUpper()))
                                            {
                                                endid = i;
                                                break;
                                            }
                                        }
                                        if (startid > -1 && endid < thisdimension.Members.Count && endid > startid)
                                        {
                                            for (int i = startid; i < endid + 1; i++)
                                            {
                                                // Member denial is checked even for root users and
                                                // for dimensions with no roles: any enabled denied
                                                // role that lists the user stops the query.
                                                if (thisdimension.Members[i].DeniedRoles.List.Exists(delegate (Role thisrole) { return thisrole.Enabled && thisrole.Members.Exists(delegate(string testmember) { return testmember.ToUpper() == username.ToUpper(); }); }))
                                                {
                                                    errors.Add("Security Violation: User " + username + " is not permitted access to the member (" + thisdimension.Members[i].Name + "). This query cannot be executed.");
                                                    return false;
                                                }
                                                MemberType member = new MemberType();
                                                member.Caption = thisdimension.Members[i].Name;
                                                member.Dimension = thisdimension.Name;
                                                member.UName = thisdimension.Members[i].ID;
                                                // Level serves both as the numeric level and as the
                                                // index into Levels that gives the level name.
                                                member.LNum = Convert.ToUInt32(thisdimension.Members[i].Level);
                                                member.LNumSpecified = true;
                                                member.LName = thisdimension.Levels[thisdimension.Members[i].Level].Name;
                                                querytuple.Members.Add(member);
                                                axis.Members.Add(member);
                                            }
                                        }
                                    }
                                }
                            }
                            // The merged tuple is added even when no range produced a member.
                            axis.Tuples.Add(querytuple);
                        }
                        else if (thistuple.Members != null && thistuple.Members.Length > 0)
                        {
                            // Create tuple.
                            TupleType querytuple = new TupleType();
                            // Set when a member expands into one tuple per member. The shared
                            // querytuple is then not added to the axis, though any members already
                            // placed in it stay in axis.Members.
                            bool useallMembers = false;
                            foreach (MDMMember thisquerymember in thistuple.Members)
                            {
                                // Find whether is a calculated member.
                                bool foundmember = false;
                                // Calculated members are matched on both name and dimension, and
                                // the first match wins because of the break after it is added.
                                if (calculatedmembers != null)
                                {
                                    foreach (MDMCalculatedMember thiscalculatedmember in calculatedmembers)
                                    {
                                        if (thiscalculatedmember.Member.MemberName.ToUpper().Equals(thisquerymember.MemberName.ToUpper()) && thiscalculatedmember.Member.MemberDimension.ToUpper().Equals(thisquerymember.MemberDimension.ToUpper()))
                                        {
                                            // Add calculated member to tuple
                                            bool isAuth = false;
                                            bool foundinmeasures = false;
                                            string dimensionname = "Unknown";
                                            // dimensionname stays Unknown when the calculated
                                            // member's dimension is not in the cube, and that is
                                            // the name shown in the error.
                                            Dimension calcdim = targetcube.Dimensions.List.Find(delegate(Dimension testdim)
                                            { return testdim.Name.ToUpper() == thiscalculatedmember.Member.MemberDimension.ToUpper(); });
                                            if (calcdim != null)
                                            {
                                                dimensionname = calcdim.Name;
                                                isAuth = calcdim.Roles.List.Exists(delegate(Role thisrole)
                                                { return thisrole.Enabled && thisrole.Members.Exists(delegate(string testmember)
                                                { return testmember.ToUpper() == username.ToUpper(); }); });
                                                if (calcdim.Roles.Count < 1)
                                                {
                                                    // if there is no security, all users roles are allowed.
                                                    isAuth = true;
                                                }
                                            }
                                            // A calculated member in the measures dimension passes
                                            // when a real measure with the same name exists;
                                            // foundinmeasures then also skips the operand checks
                                            // below.
                                            if (thiscalculatedmember.Member.MemberDimension.ToUpper() == "MEASURES" || thiscalculatedmember.Member.MemberDimension.ToUpper() == "MEASURE")
                                            {
                                                List<Measure> measures = targetcube.Measures.List;
                                                if (measures.Exists(delegate(Measure testmeasure)
                                                { return testmeasure.Name.ToUpper() == thiscalculatedmember.Member.MemberName.ToUpper(); }))
                                                {
                                                    isAuth = true;
                                                    foundinmeasures = true;
                                                }
                                            }
                                            if (!isAuth)
                                            {
                                                if (!SettingsManager.Settings.RootUsers.Exists(delegate(string thisuser) { return thisuser.ToUpper() == username.ToUpper(); }))
                                                {
                                                    errors.Add("Security Violation: User " + username + " is not permitted access to the dimension (" + dimensionname + "). This query cannot be executed.");
                                                    return false;
                                                }
                                            }

                                            // foundmember is set before the function and operation
                                            // checks, so the cube lookup below is skipped for this
                                            // query member even when the break further down leaves
                                            // it out of the tuple.
                                            foundmember = true;
                                            MemberType member = new MemberType();
                                            member.Caption = thiscalculatedmember.Member.MemberName;
                                            member.Dimension = thiscalculatedmember.Member.MemberDimension;
                                            member.LName = thiscalculatedmember.Member.MemberName;
                                            // Like the function member, a calculated member gets a
                                            // fresh Guid on each call.
                                            member.UName = Guid.NewGuid();
                                            member.SolveOrder = thiscalculatedmember.SolveOrder;

                                            // A named function takes precedence, and the member's
                                            // operations are then not copied.
                                            if (thiscalculatedmember.Function != null && thiscalculatedmember.Function.Name.Length > 0)
                                            {
                                                // Set up XMLA function
                                                member.Function = new FunctionType();
                                                member.Function.Name = thiscalculatedmember.Function.Name;
                                                member.Function.ReturnType = Type.GetType(thiscalculatedmember.Function.ReturnTypeName);
                                                foreach (MDMFunctionParameter functionparam in thiscalculatedmember.Function.Parameters)
                                                {
                                                    // Set up parameter
                                                    FunctionParameterType parameter = new FunctionParameterType();
                                                    parameter.Value = functionparam.Param;
                                                    parameter.ValueType = functionparam.ParamType;
                                                    member.Function.Parameters.Add(parameter);
                                                }
                                            }
                                            else
                                            {
                                                // With neither a function nor operations, the search
                                                // ends here without adding the member. Because
                                                // foundmember is already true, nothing at all is
                                                // added for this query member.
                                                if (thiscalculatedmember.Operations.Count <= 0)
                                                {
                                                    break;
                                                }
                                                // Operands - any are members, apply security
                                                foreach (string operand in thiscalculatedmember.Operations)
                                                {
                                                    // Operands of one character are copied without a
                                                    // lookup. Longer ones are matched by name against
                                                    // the members of the calculated member's own
                                                    // dimension, and a match the user is denied fails
                                                    // the query. An operand with no such member is still
                                                    // copied.
                                                    if (operand.Length > 1 && !foundinmeasures)
                                                    {
                                                        Dimension operanddim = targetcube.Dimensions.List.Find(delegate(Dimension testdim)
                                                        { return testdim.Name.ToUpper() == thiscalculatedmember.Member.MemberDimension.ToUpper(); });
                                                        if (operanddim != null)
                                                        {
                                                            foreach (Member operandmember in operanddim.Members)
                                                            {
                                                                if (operandmember.Name.ToUpper().Equals(operand.ToUpper()))
                                                                {
                                                                    if (operandmember.DeniedRoles.List.Exists(delegate(Role thisrole) { return thisrole.Enabled && thisrole.Members.Exists(delegate(string testmember) { return testmember.ToUpper() == username.ToUpper(); }); }))
                                                                    {
                                                                        errors.Add("Security Violation: User " + username + " is not permitted access to the member (" + operandmember.Name + "). This query cannot be executed.");
                                                                        return false;
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                    // Operations keep their original order and text.
                                                    member.Operations.Add(operand);
                                                }
                                            }
                                            querytuple.Members.Add(member);
                                            axis.Members.Add(member);
                                            break;
                                        }
                                    }
                                }
                                if (!foundmember)
                                {
                                    // An unknown measure name is skipped without an error.
                                    if (thisquerymember.MemberDimension.ToUpper() == "MEASURES" || thisquerymember.MemberDimension.ToUpper() == "MEASURE")
                                    {
                                        List<Measure> measures = targetcube.Measures.List;
                                        Measure thismeasure = measures.Find(delegate(Measure testmeasure)
                                        { return testmeasure.Name.ToUpper() == thisquerymember.MemberName.ToUpper(); });
                                        if (thismeasure != null)
                                        {
                                            MemberType member = new MemberType();
                                            member.Caption = thismeasure.Name;
                                            member.Dimension = "MEASURES";
                                            member.LName =thismeasure.Name;
                                            member.UName = thismeasure.ID;
                                            querytuple.Members.Add(member);
                                            axis.Members.Add(member);
                                        }
                                    }
                                    else
                                    {
                                        // An unknown dimension skips this member silently.
                                        Dimension thisdimension = targetcube.Dimensions.List.Find(delegate(Dimension testdim)
                                        { return testdim.Name.ToUpper() == thisquerymember.MemberDimension.ToUpper(); });
                                        if (thisdimension != null)
                                        {
                                            // Check for security! 
                                            bool isauthorizeddim = thisdimension.Roles.List.Exists(delegate(Role thisrole) { return thisrole.Enabled && thisrole.Members.Exists(delegate(string testmember) { return testmember.ToUpper() == username.ToUpper(); }); });
                                            if (thisdimension.Roles.Count < 1)
                                            {
                                                // if there is no security, all users roles are allowed.
                                                isauthorizeddim = true;
                                            }
                                            if (!isauthorizeddim)
                                            {
                                                if (!SettingsManager.Settings.RootUsers.Exists(delegate(string thisuser) { return thisuser.ToUpper() == username.ToUpper(); }))
                                                {
                                                    errors.Add("Security Violation: User " + username + " is not permitted access to the dimension (" + thisdimension.Name + "). This query cannot be executed.");
                                                    return false;
                                                }
                                            }
                                            // IsAllMembers takes the wildcard branch below, which
                                            // ignores MemberName and Relationship.
                                            if (!thisquerymember.IsAllMembers)
                                            {
                                                // Get member from dimension list
                                                Member querymember = thisdimension.Members.List.Find(delegate(Member testmember)
                                                { return testmember.Name.ToUpper() == thisquerymember.MemberName.ToUpper(); });
                                                if (querymember == null)
                                                {
                                                    // A member name not found in the dimension is
                                                    // skipped, so the tuple may end up empty.
                                                    continue;
                                                }
                                                // The named member itself is checked against denied
                                                // roles before any relationship is expanded, even
                                                // for relationships whose result does not include
                                                // it.
                                                if (querymember.DeniedRoles.List.Exists(delegate(Role thisrole) { return thisrole.Enabled && thisrole.Members.Exists(delegate(string testmember) { return testmember.ToUpper() == username.ToUpper(); }); }))
                                                {
                                                    errors.Add("Security Violation: User " + username + " is not permitted access to the member (" + querymember.Name + "). This query cannot be executed.");
                                                    return false;
                                                }
                                                MemberType member;
                                                // Each case below checks the members it adds against
                                                // denied roles and fails the query on the first
                                                // denied one; members added before that point go
                                                // unused, because the axis is never attached.
                                                switch (thisquerymember.Relationship)
                                                {
                                                    case MemberRelationship.Self:
                                                        member = new MemberType();
                                                        member.Caption = querymember.Name;
                                                        member.Dimension = thisdimension.Name;
                                                        member.UName = querymember.ID;
                                                        member.LNum = Convert.ToUInt32(querymember.Level);
                                                        member.LNumSpecified = true;
                                                        member.LName = thisdimension.Levels[querymember.Level].Name;
                                                        querytuple.Members.Add(member);
                                                        axis.Members.Add(member);
                                                        break;
                                                    case MemberRelationship.Ancestors:
                                                        // Get all ancestors
                                                        Member ancestor = querymember;
                                                        // Walks up while the parent key is in the
                                                        // dimension's members, so the loop ends at a member
                                                        // whose parent is absent. Ancestors are added
                                                        // nearest first, and the queried member itself is
                                                        // not added. For Year, Quarter and Month starting at
                                                        // Month, the order is Quarter, then Year.
                                                        while (thisdimension.Members.Contains(ancestor.Parent))
                                                        {
                                                            ancestor = thisdimension.Members[ancestor.Parent];
                                                            if (IsDeniedMember(ancestor, username))
                                                            {
                                                                errors.Add("Security Violation: User " + username + " is not permitted access to the member (" + ancestor.Name + "). This query cannot be executed.");
                                                                return false;
                                                            }
                                                            MemberType member2 = new MemberType();
                                                            member2.Caption = ancestor.Name;
                                                            member2.Dimension = thisdimension.Name;
                                                            member2.UName = ancestor.ID;
                                                            member2.LNum = Convert.ToUInt32(ancestor.Level);
                                                            member2.LNumSpecified = true;
                                                            member2.LName = thisdimension.Levels[ancestor.Level].Name;
                                                            querytuple.Members.Add(member2);
                                                            axis.Members.Add(member2);
                                                        }
                                                        break;
                                                    case MemberRelationship.Children:
                                                        // Use children, each its own one-member tuple as
                                                        // for the all-members wildcard below.
                                                        useallMembers = true;
                                                        // Each child goes into its own one-member tuple in
                                                        // the order of the Children list, and the queried
                                                        // member is not included.
                                                        foreach (Guid child in querymember.Children)
                                                        {
                                                            member = new MemberType();
                                                            Member childmember = thisdimension.Members[child];
                                                            if (IsDeniedMember(childmember, username))
                                                            {
                                                                errors.Add("Security Violation: User " + username + " is not permitted access to the member (" + childmember.Name + "). This query cannot be executed.");
                                                                return false;
                                                            }
                                                            member.Caption = childmember.Name;
                                                            member.Dimension = thisdimension.Name;
                                                            member.UName = childmember.ID;
                                                            member.LNum = Convert.ToUInt32(childmember.Level);
                                                            member.LNumSpecified = true;
                                                            member.LName = thisdimension.Levels[childmember.Level].Name;
                                                            TupleType childtuple = new TupleType();
                                                            childtuple.Members.Add(member);
                                                            axis.Tuples.Add(childtuple);
                                                            axis.Members.Add(member);
                                                        }
                                                        break;
                                                    case MemberRelationship.LevelMembers:
                                                        // All members of the queried member's level, the
                                                        // queried member included, are added to the shared
                                                        // tuple in the level's stored order.
                                                        foreach (Guid levelmembers in thisdimension.Levels[querymember.Level].Members)
                                                        {
                                                            member = new MemberType();
                                                            Member levelmember = thisdimension.Members[levelmembers];
                                                            if (IsDeniedMember(levelmember, username))
                                                            {
                                                                errors.Add("Security Violation: User " + username + " is not permitted access to the member (" + levelmember.Name + "). This query cannot be executed.");
                                                                return false;
                                                            }
                                                            member.Caption = levelmember.Name;
                                                            member.Dimension = thisdimension.Name;
                                                            member.UName = levelmember.ID;
                                                            member.LNum = Convert.ToUInt32(levelmember.Level);
                                                            member.LNumSpecified = true;
                                                            member.LName = thisdimension.Levels[levelmember.Level].Name;
                                                            querytuple.Members.Add(member);
                                                            axis.Members.Add(member);
                                                        }
                                                        break;
                                                    case MemberRelationship.Descendants:
                                                        // The whole subtree is checked first, so a denied
                                                        // descendant anywhere fails the query before
                                                        // anything is added.
                                                        Member denieddescendant = FindDeniedDescendant(querymember, thisdimension, username);
                                                        if (denieddescendant != null)
                                                        {
                                                            errors.Add("Security Violation: User " + username + " is not permitted access to the member (" + denieddescendant.Name + "). This query cannot be executed.");
                                                            return false;
                                                        }
                                                        // Called twice so that the tuple and the axis each
                                                        // receive their own MemberType objects; the queried
                                                        // member itself is not included.
                                                        GetDescendants(querytuple.Members, querymember, thisdimension);
                                                        GetDescendants(axis.Members, querymember, thisdimension);
                                                        break;
                                                    case MemberRelationship.Parent:
                                                        // A member whose parent is not in the dimension adds
                                                        // nothing.
                                                        if (thisdimension.Members.Contains(querymember.Parent))
                                                        {
                                                            if (IsDeniedMember(thisdimension.Members[querymember.Parent], username))
                                                            {
                                                                errors.Add("Security Violation: User " + username + " is not permitted access to the member (" + thisdimension.Members[querymember.Parent].Name + "). This query cannot be executed.");
                                                                return false;
                                                            }
                                                            member = new MemberType();
                                                            // Caption comes from the parent's Caption property,
                                                            // whereas every other case uses Name.
                                                            member.Caption = thisdimension.Members[querymember.Parent].Caption;
                                                            member.Dimension = thisdimension.Name;
                                                            member.UName = thisdimension.Members[querymember.Parent].ID;
                                                            member.LNum = Convert.ToUInt32(thisdimension.Members[querymember.Parent].Level);
                                                            member.LNumSpecified = true;
                                                            member.LName = thisdimension.Levels[thisdimension.Members[querymember.Parent].Level].Name;
                                                            querytuple.Members.Add(member);
                                                            axis.Members.Add(member);
                                                        }
                                                        break;
                                                    case MemberRelationship.Siblings:
                                                        // Siblings are all children of the parent, so the
                                                        // queried member appears among them; a member
                                                        // without a parent in the dimension adds nothing.
                                                        if (thisdimension.Members.Contains(querymember.Parent))
                                                        {
                                                            foreach (Guid child in thisdimension.Members[querymember.Parent].Children)
                                                            {
                                                                if (IsDeniedMember(thisdimension.Members[child], username))
                                                                {
                                                                    errors.Add("Security Violation: User " + username + " is not permitted access to the member (" + thisdimension.Members[child].Name + "). This query cannot be executed.");
                                                                    return false;
                                                                }
                                                                member = new MemberType();
                                                                member.Caption = thisdimension.Members[child].Name;
                                                                member.Dimension = thisdimension.Name;
                                                                member.UName = thisdimension.Members[child].ID;
                                                                member.LNum = Convert.ToUInt32(thisdimension.Members[child].Level);
                                                                member.LNumSpecified = true;
                                                                member.LName = thisdimension.Levels[thisdimension.Members[child].Level].Name;
                                                                querytuple.Members.Add(member);
                                                                axis.Members.Add(member);
                                                            }
                                                        }
                                                        break;
                                                    default:
                                                        // No Secondary relationships supported.  Only used in query parsing.
                                                        break;
                                                }
                                                // The loop goes on with the tuple's next member.
                                                continue;
                                            }
                                            else
                                            {
                                                // The wildcard adds every member of the dimension,
                                                // each in its own one-member tuple, and checks each
                                                // one against denied roles. A single denied member
                                                // anywhere in the dimension fails the whole query.
                                                useallMembers = true;
                                                foreach (Member wildmember in thisdimension.Members)
                                                {
                                                    if (IsDeniedMember(wildmember, username))
                                                    {
                                                        errors.Add("Security Violation: User " + username + " is not permitted access to the member (" + wildmember.Name + "). This query cannot be executed.");
                                                        return false;
                                                    }
                                                    TupleType querytuple2 = new TupleType();
                                                    MemberType member = new MemberType();
                                                    member.Caption = wildmember.Name;
                                                    member.Dimension = thisdimension.Name;
                                                    member.UName = wildmember.ID;
                                                    member.LNum = Convert.ToUInt32(wildmember.Level);
                                                    member.LNumSpecified = true;
                                                    member.LName = thisdimension.Levels[wildmember.Level].Name;
                                                    querytuple2.Members.Add(member);
                                                    axis.Members.Add(member);
                                                    axis.Tuples.Add(querytuple2);
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            // Only tuples that were not expanded one member per tuple are added as
                            // a whole.
                            if (!useallMembers)
                            {
                                axis.Tuples.Add(querytuple);
                            }
                        }
                    }
                    // Reached only after all tuples, so the axis is attached only when no check
                    // has failed.
                    if (!filteraxis)
                    {
                        mddataset.Axes.Add(axis);
                    }
                    else
                    {
                        mddataset.FilterAxis = axis;
                    }
                    return true;
                }
            }
            // Reached when the Set is missing or has no tuples, and also when a function exists
            // but is not allowed and no Set backs it.
            errors.Add("The axis (" + thisaxis.AxisName + ") was empty. This query cannot be processed.");
            return false;
        }
        /// <summary>
        /// Adds the descendants of parentmember, but not parentmember itself, in depth-first
        /// preorder: with children B and C, and D as B's child, the order is B, D, C. No
        /// denied-role check runs here, so FindDeniedDescendant must be called first. Recursion
        /// depth equals the depth of the subtree.
        /// </summary>
        private static void GetDescendants(MembersType collection, Member parentmember, Dimension dimension)
        {
            foreach (Guid child in parentmember.Children)
            {
                MemberType member = new MemberType();
                member.Caption = dimension.Members[child].Name;
                member.Dimension = dimension.Name;
                // The child Guid is used directly as UName, whereas the other builders read the
                // member's ID.
                member.UName = child;
                member.LNum = Convert.ToUInt32(dimension.Members[child].Level);
                member.LNumSpecified = true;
                member.LName = dimension.Levels[dimension.Members[child].Level].Name;
                collection.Add(member);
                GetDescendants(collection, dimension.Members[child], dimension);
            }
        }
        /// <summary>
        /// True when any enabled role among the member's denied roles lists the user, compared
        /// case-insensitively; a member with no denied roles is never denied.
        /// </summary>
        private static bool IsDeniedMember(Member member, string username)
        {
            return member.DeniedRoles.List.Exists(delegate(Role thisrole) { return thisrole.Enabled && thisrole.Members.Exists(delegate(string testmember) { return testmember.ToUpper() == username.ToUpper(); }); });
        }
        /// <summary>
        /// Searches the subtree in the same depth-first order as GetDescendants and returns the
        /// first denied member, or null when there is none. parentmember itself is not tested.
        /// </summary>
        private static Member FindDeniedDescendant(Member parentmember, Dimension dimension, string username)
        {
            foreach (Guid child in parentmember.Children)
            {
                Member childmember = dimension.Members[child];
                if (IsDeniedMember(childmember, username))
                {
                    return childmember;
                }
                Member denied = FindDeniedDescendant(childmember, dimension, username);
                if (denied != null)
                {
                    return denied;
                }
            }
            return null;
        }
    }
}
