// Mono's Windows Forms is not safe with forms created on several threads at once.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]
