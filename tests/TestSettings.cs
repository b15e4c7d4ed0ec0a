// Several tests point the user's data folder (XDG_DATA_HOME) at a folder of their own; that is
// process-wide, so the test classes run one after the other.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]
