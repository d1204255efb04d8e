// The tests share the program's static state (Global, the current folder), so they run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]
