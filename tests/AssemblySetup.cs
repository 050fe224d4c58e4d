// Tests share the library's static state (Globals, the common script engine): run them one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]
