/*
 * Checks an encrypted license string and reports recent computer usage. The constructor decrypts
 * with a fixed key, expects exactly three parts split on ||, and sets Name, Product and Quantity
 * only when every check passes.
 */
using System;

public class License
{
    public static int GetComputerUsage()
    {
        // Passes the moment ten days before now as the start of the counted period.
        return EmployeeTimeDAO.GetDistinctLastEditComputerCount(DateTime.Now.AddDays(-10));
    }

    public License(string encryptedLicense)
    {
        // Any failure, such as bad Base64, a wrong key or a non-numeric quantity, is swallowed, so
        // Valid stays false and the other properties keep their defaults.
        try
        {
            this.Valid = false;
            string decryptedLicense = Encryption.DecryptString_Aes(encryptedLicense, "<LICENSE-KEY-16>");
            // Example: "Name||Product||5" gives three tokens, a name, a product and a quantity of
            // 5.
            string[] licenseTokens = decryptedLicense.Split(new string[] { "||" }, StringSplitOptions.None);
            if (licenseTokens.Length == 3)
            {
                // Make sure this license is valid for this product
                if (licenseTokens[1] == "Employee Time Punch")
                {
                    if (licenseTokens[0].Length > 0)
                    {
                        if (int.Parse(licenseTokens[2]) > 0)
                        {
                            this.Name = licenseTokens[0];
                            this.Product = licenseTokens[1];
                            this.Quantity = int.Parse(licenseTokens[2]);
                            this.Valid = true;
                        }
                    }
                }
            }

        }
        catch (Exception)
        {
        }
    }

    /// <summary>
    /// These get-only properties can only be assigned in the constructor.
    /// </summary>
    public string Product { get; }

    public string Name { get; }

    public int Quantity { get; }

    public bool Valid { get; }
}
