/*
 * Describes a category with display fields and preview star lists, and holds nested subcategories
 * of the same type, so categories can form a tree.
 */
using WelnoZa.Core;
using WelnoZa.ViewModels;
using System.Collections.Generic;

namespace WelnoZa.Services.DTOs
{
  public class CategoryDTO
  {
    public int Id { get; set; }
    public string CategoryName { get; set; }
    public string Background { get; set; }
    public int StarsCount { get; set; }
    public string Icon { get; set; }
    public List<StarProfileDTO> SubcategoryPreviewStarsList { get; set; }
    public List<StarViewModel> FirstStarList { get; set; }
    /// <summary>
    /// Recursive and null by default, so code walking the tree must check it before descending.
    /// </summary>
    public List<CategoryDTO> SubCategories { get; set; }
  }
}
