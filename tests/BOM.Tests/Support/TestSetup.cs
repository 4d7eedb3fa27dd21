using Xunit;

// The forms share one message loop and one database session: run the tests one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
