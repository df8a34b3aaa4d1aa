using Xunit;

// The parts keep process-wide singletons (server settings, caches, the MQ client, the key exchange),
// so test collections run one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
