/*
 * Builds each cube dimension's member list from its member generators and then saves the cube;
 * only root users may run it. For every dimension it opens a connector to that dimension's data
 * source and may first add a "Total <dimension>" member. Each generator then either produces
 * filter members from a range or builds one SQL query over its member tables, turning the returned
 * rows into members and parent links. After each generator, members sharing a key on the same
 * level are merged, and once all dimensions are done every tree is repaired and the cube is saved.
 * Any failure is wrapped in a ConsolidationManagerException.
 */
using System.Collections.Generic;
using System.Data;
using System;
using System.Linq;
using Obdetec.Cubed.Structures;
using Obdetec.Cubed.Engine.Databases;
using Obdetec.Cubed.Engine.Persistence;
using System.ServiceModel;


namespace Obdetec.Cubed.Engine
{
    /// <summary>
    /// Methods for generating dimension members for cubes
    /// </summary>
    public static class MemberGenerator
     {
        
        /// <summary>
        /// Runs the whole generation for one cube and changes its dimensions in place. It must
        /// finish its work on the members before the save at the end, because the save writes the
        /// cube as it stands at that point.
        /// </summary>
        public static void Generate(Cube cube)
        {
            // These are declared outside the try so the catch block can roll back the connector.
            // They are replaced for each dimension, so after a failure they refer to the most
            // recent dimension's connector.
            DatabaseManager emanager = null;
            Obdetec.Cubed.AddIns.CubedDatabaseConnector econnector = null;
                        
            // Every exception raised inside this block is caught below and wrapped again,
            // including the root-user and connection errors thrown here. Their messages therefore
            // reach the caller after the "Error generating members list:" prefix.
            try
            {
                // verify user has root access
                if (!SettingsManager.Settings.RootUsers.Contains(UserManager.CurrentUser.DomainUserName))
                    throw new ConsolidationManagerException("Error running consolidation: Only root users can run consolidations.", null, string.Empty);

                // Dimensions are handled one after another, each with its own database manager and
                // connector.
                foreach (Dimension dimension in cube.Dimensions)
                {
                    // The data source is looked up by the dimension's Datasource key, so that key
                    // must exist in cube.Datasources.
                    emanager = new DatabaseManager(cube.Datasources[dimension.Datasource].Provider);
                    econnector = emanager.Provider.ConnectorInstance;
                    if (!econnector.Open()) throw new ConsolidationManagerException("Error running consolidation: Cannot connect to data source for dimension " + dimension.Name + ".", null, string.Empty);
                
                    // add Totals if required
                    if (dimension.AddTotalMember)
                    {
                        // Names are compared case-insensitively. A dimension named "Region" that
                        // already holds "TOTAL REGION" gets no second total member.
                        if (dimension.Members.FirstOrDefault(delegate(Member testmember) { return testmember.Name.ToUpper() == ("Total " + dimension.Name).ToUpper(); }) == null)
                        {
                            // The total member has no parent and an empty key list. Root members
                            // are attached to it after each generator runs.
                            Member totalmember = new Member("Total " + dimension.Name, null, dimension);
                            totalmember.Aggregation = AggregationTypes.CalculateHierarchical;
                            totalmember.Consolidation = ConsolidationTypes.CalculateFromSumOfChildren;
                            totalmember.Description = "Total " + dimension.Name;
                            totalmember.Parent = Guid.Empty;
                            totalmember.PrimaryKey = new List<string>();
                            totalmember.RollUp = true;
                            totalmember.Sign = Signage.Positive;
                            totalmember.Tablename = string.Empty;
                            dimension.Members.Add(totalmember);
                        }
                    }                    
                    
                    // Generators run in order, and each one sees the members added or replaced by
                    // the ones before it.
                    foreach (Obdetec.Cubed.Structures.MemberGenerator thisgenerator in dimension.MemberGenerators)
                    {
                        // find all members
                        if (dimension.MemberType == MemberTypes.Filter)
                        {
                            // Filter dimensions get their members from the generator's ranges, not
                            // from the member-table query built further down.
                            DataSet membersfound = new DataSet();
                            GenericKeyCollection<Guid, Member> newmembers;
                            // Only the UniqueValues range type reads the database, using a
                            // distinct query on the name field plus the description field when one
                            // is set. Other range types generate members without any data table.
                            if (thisgenerator.Ranges.RangeType == RangeTypes.UniqueValues)
                            {
                                // get members from query
                                SQLQueryGenerator rquery = new SQLQueryGenerator();
                                rquery.Aggregate = false;
                                rquery.UniqueValues = true;
                                rquery.AddPrimaryTable(thisgenerator.Ranges.Table, thisgenerator.Ranges.NameField);
                                rquery.AddField(thisgenerator.Ranges.Table, thisgenerator.Ranges.NameField, thisgenerator.Ranges.NameField, SQLFieldFunctionTypes.None);
                                if (thisgenerator.Ranges.DescriptionField != null && thisgenerator.Ranges.DescriptionField != string.Empty)
                                    rquery.AddField(thisgenerator.Ranges.Table, thisgenerator.Ranges.DescriptionField, thisgenerator.Ranges.DescriptionField, SQLFieldFunctionTypes.None);

                                membersfound = econnector.SelectRecords(rquery);

                                // Only the first table of the result is passed on to the range's
                                // member generation.
                                newmembers  = thisgenerator.Ranges.GenerateMembers(dimension, membersfound.Tables[0]);
                            }
                            else
                            {
                                // get members from static lists or generators
                                newmembers = thisgenerator.Ranges.GenerateMembers(dimension, null);
                            }

                            // add new members to dimension
                            foreach (Member thismember in newmembers)
                            {
                                // The loop scans every existing member from the end and compares
                                // names case-insensitively, so "north" matches "North". When
                                // ReplaceExisting is set, every match is overwritten with the new
                                // member and given the generator's aggregation and sign; otherwise
                                // the existing member is kept.
                                bool found = false;
                                for (int i = dimension.Members.Count - 1; i > -1; i--)
                                {
                                    if (dimension.Members[i].Name.ToUpper() == thismember.Name.ToUpper())
                                    {
                                        // found existing member with same name
                                        found = true;
                                        if (thisgenerator.ReplaceExisting)
                                        {
                                            dimension.Members[i] = thismember;   // replace existing member
                                            dimension.Members[i].Aggregation = thisgenerator.Aggregation;   // apply aggregation type
                                            dimension.Members[i].Sign = thisgenerator.Sign;   // apply sign type
                                        }
                                    }
                                }

                                // Unmatched members are appended with the generator's aggregation
                                // and sign applied.
                                if(!found)
                                {
                                    thismember.Aggregation = thisgenerator.Aggregation;   // apply aggregation type
                                    thismember.Sign = thisgenerator.Sign;   // apply sign type
                                    dimension.Members.Add(thismember);
                                }
                            }

                            // Filter dimensions skip the member-table query, the relationship
                            // building, the total assignment and the duplicate merge below.
                            continue;
                        }

                        // define a query to pull all new members from db
                        SQLQueryGenerator memberquery = new SQLQueryGenerator();
                        // The query asks for distinct rows without aggregation, so each key and
                        // name combination comes back once.
                        memberquery.Aggregate = false;
                        memberquery.UniqueValues = true;

                        // The first table with no related table becomes the primary table, and
                        // break stops the search there. A generator whose tables all have related
                        // tables adds no primary table.
                        foreach (MemberTableDetails detail in thisgenerator.MemberTables)
                        {
                            if (detail.RelatedTable == null || detail.RelatedTable == string.Empty)
                            {
                                memberquery.AddPrimaryTable(detail.Table, detail.PrimaryKey);
                                break;
                            }
                        }

                        // Every table with a related table is left-outer-joined to it. Rows from
                        // the primary table are kept even when a joined table has no match, which
                        // gives DBNull columns that are skipped later.
                        foreach (MemberTableDetails detail in thisgenerator.MemberTables)
                        {
                            if (detail.RelatedTable != null && detail.RelatedTable != string.Empty)
                                memberquery.AddJoinedTable(detail.Table, detail.PrimaryKey, detail.RelatedTable, detail.RelatedKey, SQLJoinTypes.LeftOuter);
                        }

                        // add fields from each table
                        foreach (MemberTableDetails detail in thisgenerator.MemberTables)
                        {
                            // get key
                            memberquery.AddField(detail.Table, detail.PrimaryKey, detail.Table + "#" + detail.PrimaryKey, SQLFieldFunctionTypes.None);

                            // get name
                            memberquery.AddField(detail.Table, detail.Name, detail.Table + "#" + detail.Name, SQLFieldFunctionTypes.None);

                            // get description
                            if (detail.Description != null && detail.Description != string.Empty)
                                memberquery.AddField(detail.Table, detail.Description, detail.Table + "#" + detail.Description, SQLFieldFunctionTypes.None);

                            // get parent key
                            if (detail.ParentLink != null && detail.ParentLink.ParentTable != string.Empty)
                            {
                                // The parent table is joined only once, even when several member
                                // tables link to it, and its parent-ID column is aliased
                                // "ParentTable#ParentIDField".
                                if (!memberquery.Tables.Contains(detail.ParentLink.ParentTable))
                                    memberquery.AddJoinedTable(detail.ParentLink.ParentTable, detail.ParentLink.MemberIDField, detail.Table, detail.PrimaryKey, SQLJoinTypes.RightOuter);
                                memberquery.AddField(detail.ParentLink.ParentTable, detail.ParentLink.ParentIDField, detail.ParentLink.ParentTable + "#" + detail.ParentLink.ParentIDField, SQLFieldFunctionTypes.None);
                            }

                            // apply filters
                            if (detail.Filter != null && detail.Filter.FieldName != string.Empty)
                            {
                                // A Range filter limits the field to the lower and upper values.
                                // Any other filter type becomes a list filter over the acceptable
                                // values.
                                if (detail.Filter.FilterType == FilterTypes.Range)
                                {
                                    memberquery.AddRangeFilter(detail.Table, detail.Filter.FieldName, detail.Filter.LowerValue, detail.Filter.UpperValue);
                                }
                                else
                                {
                                    List<object> values = new List<object>();
                                    foreach (string thisvalue in detail.Filter.AcceptableValues)
                                    {
                                        // Empty strings are dropped from the accepted values. If
                                        // every value is empty, the list filter is still added,
                                        // with an empty list.
                                        if (thisvalue != string.Empty)
                                            values.Add(thisvalue);
                                    }
                                    memberquery.AddListFilter(detail.Table, detail.Filter.FieldName, values);
                                }
                            }
                        }

                        // get data
                        DataSet data = econnector.SelectRecords(memberquery);

                        // create dataview
                        DataTable dt = new DataTable();
                        // When the query returns no table, an empty DataTable is used, so the
                        // member and relationship loops below do nothing.
                        if (data.Tables.Count > 0) dt = data.Tables[0];

                        // add members to internal structure
                        foreach (DataRow thismemberrow in dt.Rows)
                        {
                            // get member details
                            for (int i = 0; i < thisgenerator.MemberTables.Count; i++)
                            {
                                // Within one row, each member table is handled separately, and a
                                // table is skipped when its key or name column is DBNull. One
                                // joined row can therefore yield members for several tables.
                                if ((thismemberrow[thisgenerator.MemberTables[i].Table + "#" + thisgenerator.MemberTables[i].PrimaryKey] != DBNull.Value) && (thismemberrow[thisgenerator.MemberTables[i].Table + "#" + thisgenerator.MemberTables[i].Name] != DBNull.Value))
                                {
                                    // A member counts as already present only when its name
                                    // matches case-insensitively and one of its primary keys
                                    // equals the row's key. A same-named member with a different
                                    // key leads to a new member.
                                    Member existingmember = dimension.Members.FirstOrDefault(delegate(Member testmember) { return (testmember.Name.ToUpper() == thismemberrow[thisgenerator.MemberTables[i].Table + "#" + thisgenerator.MemberTables[i].Name].ToString().ToUpper() && testmember.PrimaryKey.Exists(delegate(string testkey) { return testkey.ToUpper() == thismemberrow[thisgenerator.MemberTables[i].Table + "#" + thisgenerator.MemberTables[i].PrimaryKey].ToString().ToUpper(); })); });
                                    if (existingmember != null)
                                    {
                                        // already added this member, update details
                                        if (thisgenerator.ReplaceExisting)
                                        {
                                            // When ReplaceExisting is set, the matched member
                                            // takes the row's table, name, description, and the
                                            // generator's aggregation and sign. It is also
                                            // detached from its old parent, so the relationship
                                            // pass below can link it again.
                                            existingmember.Tablename = thisgenerator.MemberTables[i].Table;
                                            if (!existingmember.PrimaryKey.Exists(new Predicate<string>(delegate(string testkey) { return testkey.ToUpper() == thismemberrow[thisgenerator.MemberTables[i].Table + "#" + thisgenerator.MemberTables[i].PrimaryKey].ToString().ToUpper(); })))
                                                existingmember.PrimaryKey.Add(thismemberrow[thisgenerator.MemberTables[i].Table + "#" + thisgenerator.MemberTables[i].PrimaryKey].ToString());
                                            existingmember.Name = thismemberrow[thisgenerator.MemberTables[i].Table + "#" + thisgenerator.MemberTables[i].Name].ToString();
                                            if (thisgenerator.MemberTables[i].Description != null && thisgenerator.MemberTables[i].Description != string.Empty && thismemberrow[thisgenerator.MemberTables[i].Table + "#" + thisgenerator.MemberTables[i].Description] != null)
                                                existingmember.Description = thismemberrow[thisgenerator.MemberTables[i].Table + "#" + thisgenerator.MemberTables[i].Description].ToString();
                                            existingmember.Aggregation = thisgenerator.Aggregation;
                                            existingmember.Sign = thisgenerator.Sign;
                                            if (existingmember.Parent != Guid.Empty)
                                            {
                                                Member oldParent = dimension.Members.FirstOrDefault(delegate(Member testmember) { return testmember.ID == existingmember.Parent; });
                                                // The member's ID is removed from the old parent's
                                                // Children so the parent does not keep a stale child
                                                // reference.
                                                if (oldParent != null) oldParent.Children.Remove(existingmember.ID);
                                                existingmember.Parent = Guid.Empty;
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // new member so add it
                                        Member newmember = new Member(thismemberrow[thisgenerator.MemberTables[i].Table + "#" + thisgenerator.MemberTables[i].Name].ToString(), null, dimension);
                                        newmember.Aggregation = thisgenerator.Aggregation;
                                        newmember.Sign = thisgenerator.Sign;
                                        newmember.Tablename = thisgenerator.MemberTables[i].Table;
                                        newmember.PrimaryKey.Add(thismemberrow[thisgenerator.MemberTables[i].Table + "#" + thisgenerator.MemberTables[i].PrimaryKey].ToString());
                                        if (thisgenerator.MemberTables[i].Description != null && thisgenerator.MemberTables[i].Description != string.Empty && thismemberrow[thisgenerator.MemberTables[i].Table + "#" + thisgenerator.MemberTables[i].Description] != null)
                                            newmember.Description = thismemberrow[thisgenerator.MemberTables[i].Table + "#" + thisgenerator.MemberTables[i].Description].ToString();

                                        dimension.Members.Add(newmember);
                                    } // end of if (existing member != null)
                                } // end of if (thismemberrow)
                            } // end of MemberTables for
                        } // end of member data rows for
                        
                        // add relationships
                        foreach (Member thismember in dimension.Members)
                        {
                            for (int i = 0; i < thisgenerator.MemberTables.Count; i++)
                            {

                                if (thisgenerator.MemberTables[i].ParentLink != null && thisgenerator.MemberTables[i].ParentLink.ParentTable != string.Empty)
                                {
                                    // set parent from reference table
                                    foreach (DataRow thismemberrow in dt.Rows)
                                    {
                                        // Rows with an empty parent ID are ignored. Otherwise the
                                        // member whose key equals the row's key is given the
                                        // member whose key equals the row's parent ID as its
                                        // parent, and it is added to that parent's Children if not
                                        // already there.
                                        if (thismemberrow[thisgenerator.MemberTables[i].ParentLink.ParentTable + "#" + thisgenerator.MemberTables[i].ParentLink.ParentIDField].ToString() != string.Empty)
                                        {
                                            if (thismember.PrimaryKey.Exists(delegate(string testkey) { return testkey != string.Empty && testkey.ToUpper() == thismemberrow[thisgenerator.MemberTables[i].Table + "#" + thisgenerator.MemberTables[i].PrimaryKey].ToString().ToUpper(); }))
                                            {
                                                Member parentmember = dimension.Members.FirstOrDefault(delegate(Member member) { return member.PrimaryKey.Exists(delegate(string testmember) { return testmember != string.Empty && testmember.ToUpper() == thismemberrow[thisgenerator.MemberTables[i].ParentLink.ParentTable + "#" + thisgenerator.MemberTables[i].ParentLink.ParentIDField].ToString().ToUpper(); }); });
                                                if (parentmember != null)
                                                {
                                                    if (!parentmember.Children.Contains(thismember.ID)) parentmember.Children.Add(thismember.ID);
                                                    thismember.Parent = parentmember.ID;
                                                }
                                            }
                                        }
                                    }
                                }

                                // set parent from member table
                                foreach (MemberTableDetails thisparenttable in thisgenerator.MemberTables)
                                {
                                    // The related-table route applies only to other member tables
                                    // whose RelatedKey equals this table's PrimaryKey, ignoring
                                    // case, and excludes the member's own table.
                                    if (thisparenttable.RelatedKey.ToUpper() == thisgenerator.MemberTables[i].PrimaryKey.ToUpper() && thisparenttable.Table != thismember.Tablename)
                                    {
                                        // found related table
                                        string memberprimarykeycolumn = thisparenttable.RelatedTable + "#" + thisgenerator.MemberTables.FirstOrDefault(delegate(MemberTableDetails testtable) { return testtable.Table.ToUpper() == thisparenttable.RelatedTable.ToUpper(); }).PrimaryKey;
                                        // The first result row whose related-table key column
                                        // matches one of the member's keys supplies the parent's
                                        // key. That key is read from the "Table#RelatedKey"
                                        // column.
                                        DataRow parentrow = dt.Rows.Cast<DataRow>().FirstOrDefault(delegate(DataRow testrow) { return thismember.PrimaryKey.Exists(delegate(string testparentkey) { return testparentkey.ToUpper() == testrow[memberprimarykeycolumn].ToString().ToUpper(); }); });
                                        if(parentrow != null)
                                        {
                                            // The parent must be a different member from the
                                            // related table. This route sets Parent only and does
                                            // not add the member to the parent's Children.
                                            Member parentmember = dimension.Members.FirstOrDefault(delegate(Member testmember) { return testmember.ID != thismember.ID && testmember.Tablename == thisparenttable.Table  && testmember.PrimaryKey.Exists(delegate(string testparent) { return testparent.ToUpper() == parentrow[thisparenttable.Table + "#" + thisparenttable.RelatedKey].ToString().ToUpper(); }); });
                                            if (parentmember != null)
                                            {
                                                thismember.Parent = parentmember.ID;
                                            }
                                        }
                                    }
                                }
                            }
                        }

                        // Every member still without a parent, other than the total member itself,
                        // is placed under the total member found by name.
                        if (dimension.AddTotalMember)
                        {

                            foreach (Member rootmember in dimension.Members.Where(delegate(Member testmember) { return testmember.Parent == Guid.Empty && testmember.Name.ToUpper() != ("Total " + dimension.Name).ToUpper(); }))
                            {
                                Member totalmember = dimension.Members.FirstOrDefault(delegate(Member thistotalmember) { return thistotalmember.Name.ToUpper() == ("Total " + dimension.Name).ToUpper(); });
                                rootmember.Parent = totalmember.ID;   // add member as total member child
                            }
                        }
                    
                        // remove duplicate members without tables where there is an identical member with a table
                        Dictionary<Guid, Guid> childreassignments = new Dictionary<Guid, Guid>();
                        // Two members on the same level are treated as duplicates when they share
                        // any primary key, ignoring case. The map built here records which member
                        // gives way to which.
                        foreach (Level thislevel in dimension.Levels)
                        {
                            foreach (Guid membertest in thislevel.Members)
                            {
                                Member thismember = dimension.Members[membertest];
                                foreach (Member othermember in dimension.Members.Where(delegate(Member testmember) { return testmember.ID != thismember.ID && testmember.Level == thismember.Level && testmember.PrimaryKey.Exists(delegate(string testkey) { return thismember.PrimaryKey.Exists(delegate(string testprimarykey) { return testprimarykey.ToUpper() == testkey.ToUpper(); }); }); }))
                                {
                                    // The member discovered earlier gives way to the later one,
                                    // and when discovery is equal the smaller ID gives way. For
                                    // example, if A was discovered before B, A maps to B. The
                                    // order is strict, so a member is recorded only once, and
                                    // always as giving way to a later one.
                                    bool otherlater = othermember.Discovered > thismember.Discovered || (othermember.Discovered == thismember.Discovered && othermember.ID.CompareTo(thismember.ID) > 0);
                                    if (otherlater && !childreassignments.ContainsKey(thismember.ID))
                                        childreassignments.Add(thismember.ID, othermember.ID);
                                    else
                                        if (!otherlater && !childreassignments.ContainsKey(othermember.ID)) childreassignments.Add(othermember.ID, thismember.ID);
                                }
                            } 
                        }
                        // Each removed member's children move to the final survivor. The loop
                        // follows the chain, so A→B and B→C both end at C; because every step goes
                        // to a later member, the chain always ends.
                        foreach (Guid membertoremove in childreassignments.Keys)
                        {
                            Guid keeper = childreassignments[membertoremove];
                            while (childreassignments.ContainsKey(keeper)) keeper = childreassignments[keeper];
                            foreach (Guid movechild in dimension.Members[membertoremove].Children)
                            {
                                dimension.Members[movechild].Parent = keeper; // move children down to nested parent
                            }
                            dimension.Members.Remove(membertoremove);
                        }
                    } // end of MemberGenerator foreach

                    // Rollback ends this dimension's connector work after all its generators have
                    // run and before the next dimension opens a new connector.
                    econnector.Rollback();
                } // end of dimension foreach

                // repair trees
                foreach (Dimension thisdimension in cube.Dimensions)
                {
                    // Trees are repaired only after every dimension is generated, so the parents
                    // and children set above are tidied before saving.
                    thisdimension.RepairTree();
                }

                // A cancelled consolidation is aborted, but not inside a finally block: the save
                // (the stored cube is deleted, then written again, from a queue) runs to its end.
                try { }
                finally
                {
                    // The save runs only when generation has finished without an exception.
                    CubeManager.SaveCubeNow(cube);
                }
            }
            catch (Exception err)
            {
                // Only the latest connector is rolled back, and only when it is still open.
                // Connectors from dimensions already finished were rolled back in the loop.
                if (econnector != null && econnector.State == ConnectionState.Open) econnector.Rollback();
                // err.ToString() is placed in the message, so the stack trace and inner exceptions
                // appear in the text as well as in the inner exception.
                throw new ConsolidationManagerException("Error generating members list: " + err.ToString(), err, string.Empty);
            }
        }
        
    } // end of class

}
