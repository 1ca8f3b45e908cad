using Xunit;

// Windows Forms とキー入力は一つずつ試す
[assembly: CollectionBehavior(DisableTestParallelization = true)]
