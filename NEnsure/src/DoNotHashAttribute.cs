/*
 * Marks properties that ValidationUtility.CalculateKey skips when summing property hash codes.
 */
using System;

namespace NEnsure
{
  public class DoNotHashAttribute : Attribute
  {
  }
}
