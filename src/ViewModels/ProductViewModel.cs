/*
 * Backs the product list: GetData loads the company's products, sorts them by name and publishes
 * them through Products, and Delete marks one product inactive on the server. The refresh command
 * reruns GetData and clears IsRefreshing in a finally block, so the spinner stops even if loading
 * throws.
 */
using NorroLor;
using Dorrimex.Maui.Helpers;
using Dorrimex.Maui.Resources.Strings;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Dorrimex.Maui.ViewModels;

public class ProductViewModel : BaseViewModel
{
    public List<Product> Products { get; set; }
    public Command RefreshItemsCommand { get; set; }

    public ProductViewModel()
    {
        Title = AppResources.Products;
        Products = new List<Product>();
        RefreshItemsCommand = RefreshCommand(ExecuteRefreshItemsCommand);
    }

    public async Task<bool> GetData()
    {
        try
        {
            ColorHelper.ResetColor();
            var data = await WebApiService.Client.GetProductsAsync(AuthenticationService.AuthenticatedUser.Company, null, null, null, null, false, false, false ,true);
            var l = new List<Product>();
            l.AddRange(data.OrderBy(p => p.Name));
            // A fresh list replaces the old one and the change is raised by hand, because the
            // auto-property setter raises nothing for bindings.
            Products = l;
            OnPropertyChanged(nameof(Products));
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
            // Deleting only marks the product inactive and sends it with Operation 1, the same
            // code the update paths use.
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
    

    public async Task ExecuteRefreshItemsCommand()
    {
        try
        {
            await GetData();
        }
        finally
        {
            IsRefreshing = false;
        }
    }
}
