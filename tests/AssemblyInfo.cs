using Xunit;

// CurrentCondition (one instance per process), FormHandling's form stack and Application.OpenForms are
// shared by every test class that sets them up or opens forms: no two test classes run at the same time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
