/*
 * Edits a single product. Navigation passes a Product, or none, in which case a blank one is used.
 * The title shows the product's name once it is saved, or a "new product" label before that.
 * Static Update and Delete, and the instance method New, send the product to the web API. Update
 * and New add audit entries with codes 2 and 1, while Delete is a soft delete through the same PUT
 * and writes no audit entry.
 */
using NorroLor;
using Dorrimex.Maui.Resources.Strings;
using System.Linq;

namespace Dorrimex.Maui.ViewModels
{
    public class ProductDetailViewModel : BaseViewModel, IQueryAttributable
    {
        public Product Product { get; set; }

        public void ApplyQueryAttributes(IDictionary<string, object> query)
        {
            if (query != null && query.Any())
            {
                // A non-empty query without a "Product" key throws KeyNotFoundException.
                Product = query["Product"] as Product;
            }

            if (Product == null)
            {
                Product = new();
            }

            // A product counts as saved only when its Oid is neither null nor Guid.Empty.
            if (Product?.Oid != null && Product?.Oid != Guid.Empty)
            {
                Title = Product?.Name;
            }
            else
            {
                Title = AppResources.NewProduct;
            }

            OnPropertyChanged(nameof(Product));
        }

        public static async Task<bool> Update(Product product)
        {
            try
            {
                product.RecordedOn = DateTime.UtcNow;
                product.Operation = 1;

                await WebApiService.Client.PutProductAsync(product.Oid, product);

                await AuthenticationService.Audit(AppResources.Product, 2, product.Oid);

                return true;
            }
            catch
            {
                throw;
            }
        }

        public static async Task<bool> Delete(Product product)
        {
            try
            {
                // Deleting marks the product inactive rather than removing the record.
                product.IsActive = false;
                product.RecordedOn = DateTime.UtcNow;
                product.Operation = 1;

                await WebApiService.Client.PutProductAsync(product.Oid, product);

                return true;
            }
            catch
            {
                throw;
            }
        }

        public async Task<bool> New(Product product)
        {
            try
            {
                product.RecordedOn = DateTime.UtcNow;
                product.Operation = 0;
                product.IsActive = true;

                await WebApiService.Client.PostProductAsync(product);

                await AuthenticationService.Audit(AppResources.Product, 1, product.Oid);

                return true;
            }
            catch
            {
                // After a failed POST, the Oid of the Product property is cleared so the product
                // reads as unsaved, and the exception is rethrown.
                if (Product != null)
                {
                    Product.Oid = Guid.Empty;
                }
                throw;
            }
        }
    }
}
