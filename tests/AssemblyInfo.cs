using Xunit;

// PreProcess sets the process's current directory, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
