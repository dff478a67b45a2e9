/// <summary>
/// The store report under its other name: everything is PocStoreReport's, so both names reach the
/// same counts and history.
/// </summary>
public class QuabeviaStoreReport : PocStoreReport
{
}
