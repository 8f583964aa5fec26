using System;
using Pelretec.Graphics.CADExtensions.DatabaseServices;
using Pelretec.Graphics.CadFacade.DatabaseServices;
using Pelretec.Graphics.Interface.DatabaseServices;
using Xunit;

namespace Pelretec.Tests
{
    public class FacadeTests
    {
        // A facade collection is a list of facade wrappers; through IDBObjectCollection it takes
        // and finds only facade objects (their native objects are what it hands to the CAD side),
        // and refuses any other database object instead of storing it.
        [Fact]
        public void FacadeCollectionTakesOnlyFacadeObjectsThroughItsInterface()
        {
            CfDBObjectCollection list = new CfDBObjectCollection();
            IDBObjectCollection collection = list;
            CfLine first = new CfLine((IObjectId)null);
            CfLine second = new CfLine((IObjectId)null);

            collection.Add(first);
            collection.Insert(0, second);

            Assert.Equal(2, list.Count);
            Assert.Same(second, collection[0]);
            Assert.Equal(1, collection.IndexOf(first));
            Assert.True(collection.Contains(first));

            IDBObject notAFacade = new GrLine((IDBLine)null);
            Assert.Throws<ArgumentException>(() => collection.Add(notAFacade));
            Assert.Throws<ArgumentException>(() => collection[0] = notAFacade);
            Assert.Equal(2, list.Count);
            Assert.Same(second, list[0]);
        }
    }
}
