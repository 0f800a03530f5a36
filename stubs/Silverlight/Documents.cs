// Stand-in for the Silverlight runtime (System.Windows.Documents): only the Run type, whose name the
// library reads. It is not part of the product.
namespace System.Windows.Documents
{
	public class Run
	{
	}
}
