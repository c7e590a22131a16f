/*
 * Class with no members; its explicit constructor does nothing.
 */
using WelnoZa.Core;

namespace WelnoZa.Services.DTOs
{
  public class EmptyClass
  {
    public EmptyClass()
    {
    }

  }
}
