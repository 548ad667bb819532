using Xunit;

// The tests share the client's static state (theApp, the SlpClient setup) and open windows: run them one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
