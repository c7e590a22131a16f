/*
 * Extension methods that turn lists of service DTOs into lists of view models by passing each item
 * through Mapper.GetModel, keeping the input order. Failures are absorbed rather than thrown, so
 * callers always get a list back.
 */
using System;
using System.Collections.Generic;
using WelnoZa.Core;
using WelnoZa.Services.DTOs;
using WelnoZa.ViewModels;
using Xamarin.Forms;

namespace WelnoZa.Infrastructure.Helpers
{
    public static class Extenstions
    {
        /// <summary>
        /// A null input list makes the foreach throw, which lands in the catch and yields an empty
        /// list; Mapper.GetModel catches its own errors, so one bad item becomes a default
        /// OrderViewModel instead of emptying the result.
        /// </summary>
        public static List<OrderViewModel> Convert(this List<OrderDTO> data)
        {
            try
            {
                List<OrderViewModel> items = new List<OrderViewModel>();

                foreach (var i in data)
                {
                    var model = Mapper.GetModel(i);
                    items.Add(model);
                }
                return items;
            }
            catch (Exception)
            {
                return new List<OrderViewModel>();
            }

        }

        /// <summary>
        /// Same shape as the order conversion: null input gives an empty list, and a failing item
        /// gives a default StarViewModel.
        /// </summary>
        public static List<StarViewModel> Convert(this List<StarProfileDTO> data)
        {
            try
            {
                List<StarViewModel> items = new List<StarViewModel>();

                foreach (var i in data)
                {
                    var model = Mapper.GetModel(i);                    
                    items.Add(model);
                }
                return items;
            }
            catch (Exception)
            {
                return new List<StarViewModel>();
            }
        }

        public static void SetTest(this ContentPage page)
        {
        }
    }
}
