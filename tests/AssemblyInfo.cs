// The registries, ValidationSettings and the exceptions' MessageFormat are static and shared.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]
