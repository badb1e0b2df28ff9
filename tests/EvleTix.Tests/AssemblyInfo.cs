// The device is one shared state: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
