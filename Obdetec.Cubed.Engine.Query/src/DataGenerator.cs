/*
 * Fills a multidimensional dataset's cells by walking its axes recursively, once per requested
 * measure. Each cell is resolved in one of three ways: from stored cube data, from a function
 * add-in, or from a left-to-right arithmetic expression over other members. Fill finds the
 * measures axis, or moves measures off the slicer, and gathers the slicer members into a base
 * node. It then hands that node to AxisCellCreator, which clones it per tuple at each axis depth
 * until it reaches the leaf depth, where values are computed. One AxisCellHelper is shared by the
 * whole recursion: each depth writes its tuple index into it before going deeper, and the leaf
 * uses the collected indices as the cell's position. Any failure appends a message to the caller's
 * error list and makes the methods return false, leaving the cells produced so far in the dataset.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using Obdetec.Cubed.Structures;
using Obdetec.Cubed.Utilities;
using Obdetec.Cubed.Structures.XMLA;
using Obdetec.Cubed.Structures.Query;
using Obdetec.Cubed.Engine.Functions;
using Obdetec.Cubed.Engine.Persistence;
using Obdetec.Cubed.AddIns;

namespace Obdetec.Cubed.Engine.Query
{
    /// <summary>
    /// Holds no fields; all work is done by static methods that read and write the dataset passed
    /// by reference.
    /// </summary>
    public class DataGenerator
    {
        /// <summary>
        /// Returns true when every requested measure was resolved. Returns false, with a message in
        /// errors, on the first unknown measure, on a repeated slicer dimension, or when
        /// AxisCellCreator fails. After each measure's cells are built, their values and formatting
        /// are copied into the dataset's OlapInfo.
        /// </summary>
        public static bool Fill(
            ref MDDataSet mddataset, 
            Cube targetcube, 
            List<string> errors,
            ServerSettings settings,
            string username,
            bool includezeros)
        {
            // The axis index and the axis are found with the same predicate, so they refer to the
            // same axis. Measuresaxisindex is -1 when measures appear only on the slicer.
            int measuresaxisindex = mddataset.Axes.AxisCollection.FindIndex(testaxis => testaxis.Members.MemberCollection.Exists(testmember => testmember.Dimension == "MEASURES"));
            Axis measuresaxis = mddataset.Axes.AxisCollection.Find(testaxis => testaxis.Members.MemberCollection.Exists(testmember => testmember.Dimension == "MEASURES"));

            // No axis carries measures, so only the filter axis is tried next; measuresaxisindex
            // stays -1 on this path.
            if (measuresaxis == null)
            {
                // A filter axis without MEASURES members leaves measuresaxis null, and the fill
                // then returns true without adding any cells.
                if (mddataset.FilterAxis != null && mddataset.FilterAxis.Members.MemberCollection.Exists(testmember => testmember.Dimension == "MEASURES"))
                {
                    measuresaxis = mddataset.FilterAxis;
                    // The filter axis's measure members are turned into Measures entries only when
                    // it has none yet; a Measures list that is already filled is used as it
                    // stands.
                    if (measuresaxis.Measures.Count < 1)
                    {
                        // Walks backwards so that Remove(i) only shifts members that were already
                        // visited. As a result Measures ends up in reverse member order: slicer
                        // members Sales then Cost become Measures Cost then Sales.
                        for (int i = measuresaxis.Members.Count - 1; i > -1; i--)
                        {
                            if (measuresaxis.Members[i].Dimension.ToUpper() == "MEASURES")
                            {
                                MeasureType newmeasureelem = new MeasureType();
                                newmeasureelem.LName = measuresaxis.Members[i].LName;
                                newmeasureelem.Name = measuresaxis.Members[i].Caption;
                                newmeasureelem.UName = measuresaxis.Members[i].UName;
                                measuresaxis.Measures.Add(newmeasureelem);

                                // Removing the member keeps the measure out of the
                                // slicer-dimension loop below, which looks up each remaining
                                // filter member as a cube dimension.
                                measuresaxis.Members.Remove(i);
                            }
                        }
                    }
                }
            }

            if (measuresaxis != null)
            {
                // One full pass over the axes is made per measure. On a measures axis the i-th
                // Measures entry must match the i-th tuple of that axis, because i is also
                // recorded as that axis's cell index.
                for (int i = 0; i < measuresaxis.Measures.Count; i++)
                {
                    NodeType currentnode = new NodeType();

                    // Cube measures are looked up by unique name; a miss ends the whole fill with
                    // an error in the else branch below.
                    Measure measure = targetcube.Measures[measuresaxis.Measures[i].UName];
                    if (measure != null)
                    {
                        currentnode.Measure = measuresaxis.Measures[i];
                        // Slicer dimensions are collected afresh for each measure and passed down,
                        // so AxisCellCreator can reject an axis that reuses one.
                        List<Dimension> filterdimensions = new List<Dimension>();
                        if (mddataset.FilterAxis != null)
                        {
                            foreach (MemberType thisfiltermember in mddataset.FilterAxis.Members)
                            {
                                // Dimension names are compared case-insensitively. A filter member
                                // whose dimension name matches no cube dimension is skipped
                                // without an error.
                                Dimension foundfilterdimension = targetcube.Dimensions.List.Find(testdim => testdim.Name.ToUpper() == thisfiltermember.Dimension.ToUpper());
                                if (foundfilterdimension != null)
                                {
                                    if (filterdimensions.Contains(foundfilterdimension))
                                    {
                                        errors.Add("Dimension " + foundfilterdimension.Name + " was used more than once to slice the data. Each slicer dimension may only be used once.");
                                        return false;
                                    }
                                    else
                                    {
                                        // A slicer member whose unique name is missing from its
                                        // dimension is dropped silently. Its dimension is then not
                                        // recorded as a slicer dimension, so that dimension may
                                        // still appear on an axis.
                                        if (foundfilterdimension.Members.Contains(thisfiltermember.UName))
                                        {
                                            currentnode.Members.Add(thisfiltermember);
                                            filterdimensions.Add(foundfilterdimension);
                                        }
                                    }
                                }
                            }
                        }

                        // Remembers where this measure's cells start, so the CellInfo loop below
                        // covers only the cells added in this pass.
                        int firstcell = mddataset.Cells.Count;
                        // A fresh index tracker per measure, sized to the number of axes. The
                        // measure's position is written first, and the recursion fills in the
                        // positions of the other axes.
                        AxisCellHelper axiscollection = new AxisCellHelper(mddataset.Axes.Count);
                        axiscollection.AddSelectedMember(measuresaxisindex, i);
                        // Recursion starts at axis 0 with a node that holds only the measure and
                        // the slicer members; a false result has already put its reason in errors.
                        if (!AxisCellCreator(ref mddataset, 0, currentnode, ref targetcube, axiscollection, errors, filterdimensions, settings, username))
                        {
                            return false;
                        }

                        // Only the cells just produced for this measure are described, so each
                        // cell has one CellInfo.
                        for (int c = firstcell; c < mddataset.Cells.Count; c++)
                        {
                            Cell sourcecell = mddataset.Cells[c];
                            CellInfo newcell = new CellInfo();
                            // FontFlags and NonEmptyBehavior are stored as strings, while
                            // FontSize, SolveOrder, Updateable and Visible go through Convert,
                            // which throws on a value it cannot convert instead of adding to
                            // errors.
                            newcell.BackColor = sourcecell.BackColor;
                            newcell.Expression = sourcecell.Expression;
                            newcell.FontFlags = sourcecell.FontFlags.ToString();
                            newcell.FontName = sourcecell.FontName;
                            newcell.FontSize = Convert.ToDouble(sourcecell.FontSize);
                            newcell.ForeColor = sourcecell.ForeColor;
                            newcell.FormatString = sourcecell.FormatString;
                            newcell.NonEmptyBehavior = sourcecell.NonEmptyBehavior.ToString();
                            newcell.SolveOrder = Convert.ToInt32(sourcecell.SolveOrder);
                            newcell.Updateable = Convert.ToBoolean(sourcecell.Updateable);
                            newcell.Value = sourcecell.Value;
                            newcell.Visible = Convert.ToBoolean(sourcecell.Visible);
                            mddataset.OlapInfo.CellInfo.Add(newcell);
                        }
                    }
                    else
                    {
                        errors.Add("The requested measure: " + measuresaxis.Measures[i].Name + " wasn't found on the cube.");
                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// A set parameter reaches the function as its members, one "Dimension.Member" string
        /// each, the form the function add-ins read.
        /// </summary>
        private static void AddSetMembers(CubedFunction function, MDMSet set, int index)
        {
            // The number after the dot is the count of parameters the function holds at that
            // moment, not the member's position inside the set. If the function already holds two
            // parameters, a set at index 2 with members A and B produces Parameter 2.2 and
            // Parameter 2.3.
            foreach (MDMTuple tuple in set.Tuples)
            {
                foreach (MDMMember member in tuple.Members)
                {
                    CubedFunctionParameter thisparam = new CubedFunctionParameter();
                    thisparam.Name = "Parameter " + index.ToString() + "." + function.Parameters.Count.ToString();
                    // Only each member's dimension and name are passed, so the set's tuple
                    // grouping is flattened away; unlike scalar parameters, no ParameterValueType
                    // is assigned.
                    thisparam.SetParameterValue(member.MemberDimension + "." + member.MemberName);
                    function.Parameters.Add(thisparam);
                }
            }
        }

        /// <summary>
        /// Handles one axis depth per call. Inner depths clone the node per tuple, add that tuple's
        /// members, record the tuple index and recurse. The leaf depth computes one value per tuple
        /// and adds a cell at the indices collected in axiscollection. Returns false as soon as any
        /// step has put an error in errors.
        /// </summary>
        private static bool AxisCellCreator(ref MDDataSet mddataset, int axisdepth, NodeType basenode, ref Cube targetcube, AxisCellHelper axiscollection, List<string> errors, List<Dimension> filterdimensions, ServerSettings settings, string username)
        {
            // The current depth is the leaf when it is the last axis, or when the only axis after
            // it is the measures axis, whose index Fill has already set. The || short-circuits, so
            // Axes[axisdepth + 1] is read only when a next axis exists, and that axis must have at
            // least one member.
            if (axisdepth == mddataset.Axes.Count - 1 || (mddataset.Axes[axisdepth + 1].Members[0].Dimension.ToUpper() == "MEASURES" && axisdepth == mddataset.Axes.Count - 2))
            {
                for (int i = 0; i < mddataset.Axes[axisdepth].Tuples.Count; i++)
                {
                    // When the measures axis is the only axis, it yields just the current measure's cell.
                    if (mddataset.Axes[axisdepth].Members[0].Dimension.ToUpper() == "MEASURES" && i != axiscollection.CellIndices[axisdepth]) { continue; }
                    // Round-trips the base node through XML to get a deep copy, so members added
                    // for one tuple do not leak into the node used for the next tuple.
                    NodeType currentnode = XMLManager<NodeType>.DeserialiseXML(XMLManager<NodeType>.SerialiseXML(basenode));
                    for (int j = 0; j < mddataset.Axes[axisdepth].Tuples[i].Members.Count; j++)
                    {
                        // A function-generated member takes over the tuple: it is added, and the
                        // remaining members of that tuple are ignored.
                        if (mddataset.Axes[axisdepth].Tuples[i].Members[j].Dimension == "Function Generated")
                        {
                            currentnode.Members.Add(mddataset.Axes[axisdepth].Tuples[i].Members[j]);
                            break;
                        }
                        else
                        {
                            string axisdimension = mddataset.Axes[axisdepth].Tuples[i].Members[j].Dimension.ToUpper();
                            // Members whose dimension name matches no cube dimension are neither
                            // added nor reported.
                            Dimension thisdim = targetcube.Dimensions.List.Find(testdim => testdim.Name.ToUpper() == axisdimension);
                            if (thisdim != null)
                            {
                                // A dimension already used on the slicer cannot also be an axis
                                // coordinate, since a cell would then hold two members from it.
                                if (filterdimensions.Contains(thisdim))
                                {
                                    errors.Add("The dimension " + thisdim.Name + " is being used as a slicer, so it cannot be used on an axis.");
                                    return false;
                                }
                                else
                                {
                                    Member testmember = thisdim.Members.Contains(mddataset.Axes[axisdepth].Tuples[i].Members[j].UName) ? thisdim.Members[mddataset.Axes[axisdepth].Tuples[i].Members[j].UName] : null;
                                    // Members whose UName is not in the dimension are dropped
                                    // silently at the leaf level. At inner axis depths the same
                                    // case is reported as an error instead. A calculated member is
                                    // not in the dimension; it is kept with its operations or function.
                                    if (testmember != null || mddataset.Axes[axisdepth].Tuples[i].Members[j].Operations.Count > 0 || mddataset.Axes[axisdepth].Tuples[i].Members[j].Function != null)
                                    {
                                        currentnode.Members.Add(mddataset.Axes[axisdepth].Tuples[i].Members[j]);
                                    }
                                }
                            }
                        }
                    }

                    // Previousnode holds the cube's own Measure and Member objects for plain
                    // members only. Calculated and function members are left out because they are
                    // not stored in any dimension.
                    Node previousnode = new Node();
                    previousnode.Measure = targetcube.Measures[currentnode.Measure.UName];
                    foreach (MemberType thismember in currentnode.Members)
                    {
                        if ((thismember.Function == null || thismember.Function.Name.Length < 1)
                            && (thismember.Operations == null || thismember.Operations.Count < 1))
                        {
                            Dimension thisdimension = targetcube.Dimensions.List.Find(testdim => testdim.Name.ToUpper() == thismember.Dimension.ToUpper());
                            if (thisdimension != null)
                            {
                                previousnode.Members.Add(thisdimension.Members[thismember.UName]);
                            }
                        }
                    }

                    // Sorts the node's members by index into function-generated members and
                    // calculated members, those carrying operations or a function. The counts
                    // decide which of the three evaluation paths below runs.
                    List<int> functionaxisindexes = new List<int>();
                    List<int> operatorsaxisindexes = new List<int>();
                    double value = 0;
                    for (int j = 0; j < currentnode.Members.Count; j++)
                    {
                        if (currentnode.Members[j].Dimension == "Function Generated")
                        {
                            functionaxisindexes.Add(j);
                        }
                        else if ((currentnode.Members[j].Operations != null && currentnode.Members[j].Operations.Count > 0) || currentnode.Members[j].Function != null)
                        {
                            operatorsaxisindexes.Add(j);
                        }
                    }

                    // These checks count members across the whole node, with slicer and every axis
                    // included. Two calculated members in the same tuple therefore also fail the
                    // second check.
                    if (functionaxisindexes.Count > 1)
                    {
                        errors.Add("More than one axis was specified as a function. Only one axis can be function based per query. This query could not be resolved.");
                        return false;
                    }

                    if (operatorsaxisindexes.Count > 1)
                    {
                        errors.Add("More than one axis contains calculated members. Only one axis in a query can contain calculated members. This query could not be resolved.");
                        return false;
                    }

                    if (functionaxisindexes.Count > 0 && operatorsaxisindexes.Count > 0)
                    {
                        errors.Add("An axis was specified as a function, as well as several members being calculated. Only one axis can be based on a function per query. This query could not be resolved.");
                        return false;
                    }

                    // Function path: the add-in named by the function-generated member computes
                    // the value from the cube data of the cell's other members.
                    if (functionaxisindexes.Count == 1)
                    {
                        FunctionManager functionmanager = null;

                        try
                        {
                            // Creating the manager can throw FunctionManagerException; its message
                            // becomes the query error.
                            functionmanager = new FunctionManager(currentnode.Members[functionaxisindexes[0]].Function.Name, settings);
                        }
                        catch (FunctionManagerException functionexception)
                        {
                            errors.Add(functionexception.Message);
                            return false;
                        }

                        // Parameters are passed by position only, and the names are synthesised as
                        // "Parameter 0", "Parameter 1" and so on; a set's members as "Parameter 0.0" ...
                        for (int k = 0; k < currentnode.Members[functionaxisindexes[0]].Function.Parameters.Count; k++)
                        {
                            // A set-valued parameter is expanded by AddSetMembers into one
                            // parameter per member; every other value is passed with its declared
                            // value type.
                            if (currentnode.Members[functionaxisindexes[0]].Function.Parameters[k].Value is MDMSet)
                            {
                                AddSetMembers(functionmanager.Calculator.FunctionInstance, (MDMSet)currentnode.Members[functionaxisindexes[0]].Function.Parameters[k].Value, k);
                                continue;
                            }
                            CubedFunctionParameter thisparam = new CubedFunctionParameter();
                            thisparam.Name = "Parameter " + k.ToString();
                            thisparam.ParameterValueType = currentnode.Members[functionaxisindexes[0]].Function.Parameters[k].ValueType;
                            thisparam.SetParameterValue(currentnode.Members[functionaxisindexes[0]].Function.Parameters[k].Value);
                            functionmanager.Calculator.FunctionInstance.Parameters.Add(thisparam);
                        }

                        // The cell's other coordinates are mapped to cube members by
                        // case-insensitive dimension name, and members whose dimension is not in
                        // the cube are left out. Unlike the plain path, no default members are
                        // added for dimensions the cell does not mention.
                        List<Member> assignedfunctionmembers = new List<Member>();
                        for (int k = 0; k < currentnode.Members.Count; k++)
                        {
                            if (k != functionaxisindexes[0])
                            {
                                foreach (Dimension thisdim in targetcube.Dimensions)
                                {
                                    if (thisdim.Name.ToUpper().Equals(currentnode.Members[k].Dimension.ToUpper()))
                                    {
                                        assignedfunctionmembers.Add(thisdim.Members[currentnode.Members[k].UName]);
                                    }
                                }
                            }
                        }

                        List<Guid> memberidlist = new List<Guid>();
                        foreach (Member thismember in assignedfunctionmembers)
                        {
                            memberidlist.Add(thismember.ID);
                        }

                        try
                        {
                            // The member matrix is fetched by measure unique name, while the other
                            // paths fetch nodes by measure ID. Only AddInSecurityException is
                            // caught; any other exception from the add-in, or from the cast to
                            // double, reaches the caller.
                            DataMatrix memberdata = MatrixManager.GetMemberMatrix(targetcube.ID, currentnode.Measure.UName, memberidlist);
                            value = (double)functionmanager.Calculator.FunctionInstance.Evaluate(targetcube, memberdata, assignedfunctionmembers, targetcube.Measures[currentnode.Measure.UName], username);
                        }
                        catch (AddInSecurityException functionexecutionexception)
                        {
                            errors.Add(functionexecutionexception.Message);
                            return false;
                        }                        
                    }
                    else if (operatorsaxisindexes.Count == 1)
                    {
                        // A calculated member that names a function is evaluated the same way as
                        // the function path above, with the calculated member in place of the
                        // function-generated one.
                        if (currentnode.Members[operatorsaxisindexes[0]].Function != null && currentnode.Members[operatorsaxisindexes[0]].Function.Name.Length > 0)
                        {
                            FunctionManager functionmanager = null;

                            try
                            {
                                functionmanager = new FunctionManager(currentnode.Members[operatorsaxisindexes[0]].Function.Name, settings);
                            }
                            catch (FunctionManagerException functionexception)
                            {
                                errors.Add(functionexception.Message);
                                return false;
                            }

                            for (int k = 0; k < currentnode.Members[operatorsaxisindexes[0]].Function.Parameters.Count; k++)
                            {
                                if (currentnode.Members[operatorsaxisindexes[0]].Function.Parameters[k].Value is MDMSet)
                                {
                                    AddSetMembers(functionmanager.Calculator.FunctionInstance, (MDMSet)currentnode.Members[operatorsaxisindexes[0]].Function.Parameters[k].Value, k);
                                    continue;
                                }
                                CubedFunctionParameter thisparam = new CubedFunctionParameter();
                                thisparam.Name = "Parameter " + k.ToString();
                                thisparam.ParameterValueType = currentnode.Members[operatorsaxisindexes[0]].Function.Parameters[k].ValueType;
                                thisparam.SetParameterValue(currentnode.Members[operatorsaxisindexes[0]].Function.Parameters[k].Value);
                                functionmanager.Calculator.FunctionInstance.Parameters.Add(thisparam);
                            }

                            List<Member> assignedfunctionmembers = new List<Member>();
                            for (int k = 0; k < currentnode.Members.Count; k++)
                            {
                                if (k != operatorsaxisindexes[0])
                                {
                                    foreach (Dimension thisdim in targetcube.Dimensions)
                                    {
                                        if (thisdim.Name.ToUpper().Equals(currentnode.Members[k].Dimension.ToUpper()))
                                        {
                                            assignedfunctionmembers.Add(thisdim.Members[currentnode.Members[k].UName]);
                                        }
                                    }
                                }
                            }

                            List<Guid> memberidlist = new List<Guid>();
                            foreach (Member thismember in assignedfunctionmembers)
                            {
                                memberidlist.Add(thismember.ID);
                            }

                            try
                            {
                                DataMatrix memberdata = MatrixManager.GetMemberMatrix(targetcube.ID, currentnode.Measure.UName, memberidlist);
                                value = (double)functionmanager.Calculator.FunctionInstance.Evaluate(targetcube, memberdata, assignedfunctionmembers, targetcube.Measures[currentnode.Measure.UName], username);
                            }
                            catch (AddInSecurityException functionexecutionexception)
                            {
                                errors.Add(functionexecutionexception.Message);
                                return false;
                            }  
                        }
                        else if (currentnode.Members[operatorsaxisindexes[0]].Operations != null &&
                            currentnode.Members[operatorsaxisindexes[0]].Operations.Count > 0)
                        {
                            // Builds a flat token list. One-character strings are operators,
                            // longer strings are member names that are turned into numbers here,
                            // and empty strings are ignored.
                            List<object> operationsandmembers = new List<object>();
                            foreach (string operationormember in currentnode.Members[operatorsaxisindexes[0]].Operations)
                            {
                                if (operationormember.Length == 1)
                                {
                                    operationsandmembers.Add(operationormember);
                                }
                                else if (operationormember.Length > 1)
                                {
                                    // Sumnode is a copy of previousnode, so each operand member
                                    // is read with the cell's own coordinates only.
                                    Node sumnode = new Node();
                                    sumnode.Measure = previousnode.Measure;
                                    foreach (Member coordinate in previousnode.Members) sumnode.Members.Add(coordinate);
                                    // For every operand, every cube dimension is checked for role
                                    // access. The user must be in an enabled role of each
                                    // dimension that has roles, and root users get no exemption on
                                    // this path. The first refused dimension ends the query.
                                    foreach (Dimension thisdimension in targetcube.Dimensions)
                                    {
                                        bool userhaspermission = thisdimension.Roles.List.Exists(thisrole => thisrole.Enabled && thisrole.Members.Exists(testmember => testmember.ToUpper() == username.ToUpper()));
                                        if (thisdimension.Roles.Count < 1)
                                        {
                                            userhaspermission = true;
                                        }

                                        if (!userhaspermission)
                                        {
                                            errors.Add("Security Violation: User " +
                                                username + " is not permitted access to the dimension (" +
                                                thisdimension.Name + "). This query cannot be executed.");
                                            return false;
                                        }

                                        // Operands are matched by member Name, case-insensitively,
                                        // across every dimension. If a name matches in more than
                                        // one dimension, each match adds its own value to the
                                        // token list, and later lookups also carry the earlier
                                        // matches because they share sumnode. A name that matches
                                        // nothing adds no value at all.
                                        foreach (Member thismember in thisdimension.Members)
                                        {
                                            if (thismember.Name.ToUpper().Equals(operationormember.ToUpper()))
                                            {
                                                //Check if the current user is in the denied roles
                                                foreach (Role thisrole in thismember.DeniedRoles)
                                                {
                                                    // Only enabled denied roles count on this path, and
                                                    // user names are compared case-insensitively.
                                                    if (thisrole.Enabled)
                                                    {
                                                        foreach (string deniedname in thisrole.Members)
                                                        {
                                                            if (deniedname.ToUpper().Equals(username.ToUpper()))
                                                            {
                                                                errors.Add("Security Violation: User " +
                                                                    username + " is not permitted access to the member (" +
                                                                    thismember.Name + "). This query cannot be executed.");
                                                                return false;
                                                            }
                                                        }
                                                    }
                                                }

                                                // Appending the operand member to the cell's
                                                // coordinates makes the stored value be read at that
                                                // member, looked up by the measure's ID.
                                                sumnode.Members.Add(thismember);
                                                List<Guid> memberidlist = new List<Guid>();
                                                foreach (Member member in sumnode.Members)
                                                {
                                                    memberidlist.Add(member.ID);
                                                }
                                                double memberval = MatrixManager.GetNode(targetcube.ID, sumnode.Measure.ID, memberidlist).Value;
                                                operationsandmembers.Add(memberval);
                                            }
                                        }
                                    }
                                }
                            }

                            // Evaluates strictly left to right from an accumulator of 0, with no
                            // operator precedence. Tokens Sales, -, Cost, /, Units with values
                            // 100, 40 and 6 give 0+100=100, then 100-40=60, then 60/6=10, which
                            // equals (Sales-Cost)/Units.
                            CalculationOperators currentoperator = CalculationOperators.Addition;
                            double finaloperationresult = 0;
                            for (int k = 0; k < operationsandmembers.Count; k++)
                            {
                                if (operationsandmembers[k] is double)
                                {
                                    // A number applies the most recent operator, so two numbers in
                                    // a row are both combined with that same operator. Division by
                                    // zero follows double arithmetic and gives infinity or NaN
                                    // rather than an error.
                                    switch (currentoperator)
                                    {
                                        case CalculationOperators.Addition:
                                            finaloperationresult = finaloperationresult + (double)operationsandmembers[k];
                                            break;
                                        case CalculationOperators.Subtraction:
                                            finaloperationresult = finaloperationresult - (double)operationsandmembers[k];
                                            break;
                                        case CalculationOperators.Division:
                                            finaloperationresult = finaloperationresult / (double)operationsandmembers[k];
                                            break;
                                        case CalculationOperators.Multiplication:
                                            finaloperationresult = finaloperationresult * (double)operationsandmembers[k];
                                            break;
                                    }
                                }
                                else if (operationsandmembers[k] is string)
                                {
                                    // Any other one-character token leaves the current operator
                                    // unchanged. A leading minus negates the first operand: tokens
                                    // -, Sales with Sales at 100 give 0-100=-100.
                                    if ((string)operationsandmembers[k] == "+")
                                    {
                                        currentoperator = CalculationOperators.Addition;
                                    }
                                    else if ((string)operationsandmembers[k] == "-")
                                    {
                                        currentoperator = CalculationOperators.Subtraction;
                                    }
                                    else if ((string)operationsandmembers[k] == "/")
                                    {
                                        currentoperator = CalculationOperators.Division;
                                    }
                                    else if ((string)operationsandmembers[k] == "*")
                                    {
                                        currentoperator = CalculationOperators.Multiplication;
                                    }
                                }
                            }

                            value = finaloperationresult;
                        }
                        else
                        {
                            // Reached when the member carries a Function object with an empty name
                            // and no operations.
                            errors.Add("There is a problem with the calculated member " + currentnode.Members[operatorsaxisindexes[0]].Caption + ", and it couldn't be evaluated. Query resolution failed.");
                            return false;
                        }
                    }
                    else
                    {
                        // Plain path: every coordinate must pass a dimension role check and a
                        // denied-member check before the stored value is read. Dimensions are
                        // looked up by the member's Dimension value, and a dimension with no roles
                        // is open to all users.
                        foreach (Member thismember in previousnode.Members)
                        {
                            bool userhaspermission = targetcube.Dimensions[thismember.Dimension].Roles.List.Exists(thisrole => thisrole.Enabled && thisrole.Members.Exists(testmember => testmember.ToUpper() == username.ToUpper()));
                            if (targetcube.Dimensions[thismember.Dimension].Roles.Count < 1)
                            {
                                userhaspermission = true;
                            }

                            if (!userhaspermission)
                            {
                                // Users listed as root users in the global SettingsManager
                                // settings, not in the settings argument, pass both checks here.
                                List<string> rootusers = SettingsManager.Settings.RootUsers;
                                if (!rootusers.Exists(thisuser => thisuser.ToUpper() == username.ToUpper()))
                                {
                                    errors.Add("Security Violation: User " +
                                        username + " is not permitted access to the dimension (" +
                                        targetcube.Dimensions[thismember.Dimension].Name + "). This function cannot be evaluated.");
                                    return false;
                                }
                            }

                            // Unlike the operation path, a denied role counts here whether or not
                            // it is enabled.
                            if (thismember.DeniedRoles.List.Exists(thisrole => thisrole.Members.Exists(testmember => testmember.ToUpper() == username.ToUpper())))
                            {
                                List<string> rootusers = SettingsManager.Settings.RootUsers;
                                if (!rootusers.Exists(thisuser => thisuser.ToUpper() == username.ToUpper()))
                                {
                                    errors.Add("Security Violation: User " +
                                        username + " is not permitted access to the member (" +
                                        thismember.Name + "). This function cannot be evaluated.");
                                    return false;
                                }
                            }
                        }

                        // Builds a full coordinate in cube dimension order, with one member ID for
                        // each dimension that has members. Each entry is the cell's own member,
                        // else the dimension's DefaultMember, else its first level-0 member. For a
                        // cube with Time, Product and Region where the cell names only Product, a
                        // Time dimension without a default contributes its first level-0 member,
                        // and a Region dimension with a default contributes that default.
                        List<Guid> memberidlist = new List<Guid>();

                        foreach (Dimension thisdimension in targetcube.Dimensions)
                        {
                            // Matching is by dimension ID here, whereas the member lists above
                            // were built by matching dimension names.
                            Member foundmember = previousnode.Members.List.Find(testmember => testmember.Dimension == thisdimension.ID);
                            if (foundmember != null)
                            {
                                memberidlist.Add(foundmember.ID);
                            }
                            else
                            {
                                if (thisdimension.Members.Count > 0)
                                {
                                    if (thisdimension.DefaultMember != null)
                                    {
                                        memberidlist.Add(thisdimension.DefaultMember.ID);
                                    }
                                    else
                                    {
                                        memberidlist.Add(thisdimension.Members.FirstOrDefault(testmember => testmember.Level == 0).ID);
                                    }
                                }
                            }
                        }

                        Node currentleafnode = MatrixManager.GetNode(targetcube.ID, previousnode.Measure.ID, memberidlist);
                        value = currentleafnode.Value;
                    }

                    // The cell gets the computed value and an expression string; cells from the
                    // plain path keep an empty expression.
                    Cell currentcell = new Cell();
                    currentcell.Value = value;
                    string calculationexpression = string.Empty;
                    if (operatorsaxisindexes.Count > 0)
                    {
                        if (currentnode.Members[operatorsaxisindexes[0]].Function != null && currentnode.Members[operatorsaxisindexes[0]].Function.Name.Length > 0)
                        {
                            // Parameter values are joined with no separator, so a function F with
                            // parameters 1 and 2 is shown as F(12).
                            calculationexpression = currentnode.Members[operatorsaxisindexes[0]].Function.Name + "(";
                            foreach (FunctionParameterType parameter in currentnode.Members[operatorsaxisindexes[0]].Function.Parameters)
                            {
                                calculationexpression = calculationexpression + parameter.Value.ToString();
                            }

                            calculationexpression = calculationexpression + ")";
                        }
                        else if (currentnode.Members[operatorsaxisindexes[0]].Operations != null && currentnode.Members[operatorsaxisindexes[0]].Operations.Count > 0)
                        {
                            // Operation tokens are joined with nothing between them, so Sales, -,
                            // Cost becomes Sales-Cost.
                            foreach (string operationormember in currentnode.Members[operatorsaxisindexes[0]].Operations)
                            {
                                calculationexpression = calculationexpression + operationormember;
                            }
                        }
                    }
                    else if (functionaxisindexes.Count > 0)
                    {
                        calculationexpression = currentnode.Members[functionaxisindexes[0]].Function.Name + "(";
                        foreach (FunctionParameterType parameter in currentnode.Members[functionaxisindexes[0]].Function.Parameters)
                        {
                            calculationexpression = calculationexpression + parameter.Value.ToString();
                        }

                        calculationexpression = calculationexpression + ")";
                    }

                    currentcell.Expression = calculationexpression;
                    // Records this tuple's index at the leaf depth. Together with the indices set
                    // by the outer depths and by Fill, it forms the cell's position. The helper is
                    // shared, so the next tuple overwrites this value.
                    axiscollection.AddSelectedMember(axisdepth, i);
                    mddataset.Cells.Add(currentcell, axiscollection.CellIndices);
                }

                return true;
            }
            else
            {
                // A measures axis at an inner depth is passed through with the same node, because
                // Fill has already fixed its index for the current measure.
                if (mddataset.Axes[axisdepth].Members[0].Dimension.ToUpper() == "MEASURES")
                {
                    axisdepth = axisdepth + 1;
                    return AxisCellCreator(ref mddataset, axisdepth, basenode, ref targetcube, axiscollection, errors, filterdimensions, settings, username);
                }

                for (int i = 0; i < mddataset.Axes[axisdepth].Tuples.Count; i++)
                {
                    // Inner depths clone the node per tuple as the leaf does, so each branch
                    // builds only on the slicer members and the members of outer axes.
                    NodeType currentnode = XMLManager<NodeType>.DeserialiseXML(XMLManager<NodeType>.SerialiseXML(basenode));
                    for (int j = 0; j < mddataset.Axes[axisdepth].Tuples[i].Members.Count; j++)
                    {
                        if (mddataset.Axes[axisdepth].Tuples[i].Members[j].Dimension == "Function Generated")
                        {
                            currentnode.Members.Add(mddataset.Axes[axisdepth].Tuples[i].Members[j]);
                            break;
                        }
                        else
                        {
                            string axisdimension = mddataset.Axes[axisdepth].Tuples[i].Members[j].Dimension.ToUpper();
                            Dimension thisdim = targetcube.Dimensions.List.Find(testdim => testdim.Name.ToUpper() == axisdimension);
                            if (thisdim != null)
                            {
                                if (filterdimensions.Contains(thisdim))
                                {
                                    errors.Add("The dimension " + thisdim.Name + " is being used as a slicer, so it cannot be used on an axis.");
                                    return false;
                                }
                                else
                                {
                                    Member testmember = thisdim.Members.Contains(mddataset.Axes[axisdepth].Tuples[i].Members[j].UName) ? thisdim.Members[mddataset.Axes[axisdepth].Tuples[i].Members[j].UName] : null;
                                    if (testmember != null || mddataset.Axes[axisdepth].Tuples[i].Members[j].Operations.Count > 0 || mddataset.Axes[axisdepth].Tuples[i].Members[j].Function != null)
                                    {
                                        currentnode.Members.Add(mddataset.Axes[axisdepth].Tuples[i].Members[j]);
                                    }
                                    else
                                    {
                                        errors.Add("Referenced member: " + mddataset.Axes[axisdepth].Tuples[i].Members[j].Caption + " didn't exist in the cube.");
                                        return false;
                                    }
                                }
                            }
                        }
                    }

                    // The index is written before recursing so that deeper calls see this depth's
                    // tuple. The first false from any deeper call stops the loop and is passed up.
                    axiscollection.AddSelectedMember(axisdepth, i);
                    if (!AxisCellCreator(ref mddataset, axisdepth + 1, currentnode, ref targetcube, axiscollection, errors, filterdimensions, settings, username))
                    {
                        return false;
                    }
                }

                return true;
            }
        }
    }
}
