using System.Reflection;

namespace NEnsure
{
  public static class ValidationUtility
  {
    /// <summary>
    /// Calculates the hash code used to determine if any state has changed within the object.
    /// This method iterates over all public properties on the object , with the exception of any 
    /// with a DoNotHashAttribute. 
    /// </summary>
    public static int CalculateKey(object value)
    {
      // The key is the sum of the property hashes. Order is lost, so values 3 and 5 give 8
      // whichever property holds which. Null properties add nothing.
      int key = 0;
      var valueType = value.GetType();
      foreach (PropertyInfo item in valueType.GetProperties())
      {
        object[] att = item.GetCustomAttributes(typeof (DoNotHashAttribute), false);
        if (att != null && att.Length > 0) continue;
        object propertyValue = item.GetValue(value, null);
        if (propertyValue != null)
        {
          // In the default unchecked context the sum wraps on overflow instead of throwing.
          key += propertyValue.GetHashCode();
        }
      }
      return key;
    }
  }
}
