/*
 * Names test attributes as enum values: fixture, setup, teardown, test, category and ignore.
 */
namespace NorvoNo.Testing
{
    public enum UnitTestAttribute
    {
        Category,
        Ignore,
        SetUp,
        TearDown,
        TestFixture,
        TestFixtureSetUp,
        TestFixtureTearDown,
        Test
    }
}
