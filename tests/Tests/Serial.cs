// The engine stand-in's world and the game's singletons are static: tests run one at a time, and the test classes that
// share the booted game (BootedGame) run after those that set up and reset the engine's world for themselves.
using System.Collections.Generic;
using System.Linq;
using Xunit;
using Xunit.Abstractions;

[assembly: CollectionBehavior(DisableTestParallelization = true)]
[assembly: TestCollectionOrderer("Tests.BootedGameLast", "Tests")]

namespace Tests
{
    public class BootedGameLast : ITestCollectionOrderer
    {
        public IEnumerable<ITestCollection> OrderTestCollections(IEnumerable<ITestCollection> collections)
        {
            return collections.OrderBy(c => Booted(c)).ThenBy(c => c.DisplayName);
        }

        // A class's own collection is named "Test collection for <class>".
        static bool Booted(ITestCollection collection)
        {
            var type = typeof(BootedGameLast).Assembly.GetType(collection.DisplayName.Replace("Test collection for ", ""));
            return type != null && typeof(IClassFixture<BootedGame>).IsAssignableFrom(type);
        }
    }
}
