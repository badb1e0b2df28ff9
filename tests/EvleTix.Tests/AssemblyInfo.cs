// The device is one shared state: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class TestSetup
{
    // With no site of its own, a test's app reaches a closed port on this machine rather than the placeholder host.
    [System.Runtime.CompilerServices.ModuleInitializer]
    internal static void PointSiteAtThisMachine() =>
        Environment.SetEnvironmentVariable("EVLETIX_SITE", Environment.GetEnvironmentVariable("EVLETIX_SITE") ?? "http://127.0.0.1:9");
}
