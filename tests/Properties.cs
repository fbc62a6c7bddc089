// Windows Forms wants one thread.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]
