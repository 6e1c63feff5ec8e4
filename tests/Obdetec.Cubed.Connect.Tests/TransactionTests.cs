using System;
using System.Collections.Generic;
using System.Linq;
using Obdetec.Cubed.Structures;
using Xunit;

namespace Obdetec.Cubed.Connect.Tests
{
    public partial class ConnectTests
    {
        [Fact]
        public void TransactionsCommitAndRollBack()
        {
            Cube cube = _server.Cube;
            using (CubedConnection connection = Open("CUBE=" + cube.Name))
            {
                CubedTransaction transaction = (CubedTransaction)connection.BeginTransaction();
                Assert.Throws<CubeConnectionException>(() => connection.BeginTransaction());
                Node node = connection.GetNode(connection.ConnectionString, cube.ID, cube.Measures.First().ID, new List<Guid>(cube.Dimensions.First().Members.Where(m => m.Name == "North").Select(m => m.ID)));
                node.Value = 99;
                Assert.True(connection.SetNode(connection.ConnectionString, connection.Cube, node));
                transaction.Rollback();
                transaction.Commit();

                // The committed transaction no longer blocks a new one, and Close commits that.
                connection.BeginTransaction();
            }
        }

        [Fact]
        public void AdminConnectionsHaveNoTransactions()
        {
            using (CubedConnection connection = Open("ADMIN=true"))
            {
                Assert.Throws<CubeConnectionException>(() => connection.BeginTransaction());
            }
        }
    }
}
