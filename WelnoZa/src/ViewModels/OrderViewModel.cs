/*
 * Represents one order as a plain object with auto-properties, and derives display text from them:
 * a translated status label, a top line, a three-line list text and a styled three-span
 * description. The derived properties are computed on every read, and the class raises no change
 * notifications. A view therefore sees new values only when it reads them again.
 * GetDetailsViewModel copies the order's values, some converted to text, into a new
 * OrderDetailsViewModel.
 */
using System;
using System.Windows.Input;
using Xamarin.Forms;

using WelnoZa.Pages;
using WelnoZa.Services.DTOs;

using WelnoZa.Services;

using WelnoZa.Core;
using eOrderStatus = WelnoZa.Models.eOrderStatus;
using WelnoZa.Infrastructure.Helpers;

namespace WelnoZa.ViewModels {
    public class OrderViewModel {

        ICommand playCommand;
        ICommand deleteCommand;
        ICommand sharCommand;
        ICommand openDetails;

        public INavigation Navigation { get; set; }

        public OrderViewModel() {
        }

        public int Id { get; set; }

        public string To { get; set; }
        public string From { get; set; }

        public string Subject { get; set; }

        public string ContactNumber { get; set; }
        public string ContactEmail { get; set; }


        public string Price { get; set; }
        public string Message { get; set; }

        public int StarId { get; set; }
        public eOrderType OrderType { get; set; }

        /// <summary>
        /// The raw status as an int; StatusLabel, GetStatusColor and GetDetailsViewModel compare it
        /// against eOrderStatus members cast to int.
        /// </summary>
        public int Status { get; set; }

        /// <summary>
        /// Only the day, month and year parts are read, in GetDetailsViewModel.
        /// </summary>
        public DateTime Time { get; set; }

        public string LocalPath { get; set; }

        public bool RateRequired { get; set; }
        public int StarCategory { get; set; }

        public bool IsReady {
            get {
                return true;
            }
        }

        public ICommand PlayCommand {
            get {
                return playCommand;
            }
        }

        public ICommand DeleteCommand {
            get {
                return deleteCommand;
            }
        }

        public ICommand ShareCommand {
            get {
                return sharCommand;
            }
        }

        public ICommand OpenDetails {
            get {
                return openDetails;
            }
        }

        private void PlayVideo(object s) {
        }

        public string StatusLabel {
            get {
                // Every read does a fresh lookup through
                // TranslationManager.CurrentLanguageData.hetValueByKey; nothing is cached.
                switch (Status) {
                    // PENDING_CONFIRMATION and IN_PROCCESS share the STATUS_IN_PROCESS key, so the
                    // two statuses read the same.
                    case (int)eOrderStatus.PENDING_CONFIRMATION:
                    return TranslationManager.CurrentLanguageData.hetValueByKey("STATUS_IN_PROCESS");
                    case (int)eOrderStatus.ACCEPTED:
                    return TranslationManager.CurrentLanguageData.hetValueByKey("STATUS_ACCEPTED");
                    case (int)eOrderStatus.IN_PROCCESS:
                    return TranslationManager.CurrentLanguageData.hetValueByKey("STATUS_IN_PROCESS");
                    case (int)eOrderStatus.WAITING_FOR_APPROVAL:
                    return TranslationManager.CurrentLanguageData.hetValueByKey("STATUS_WAITING_FOR_APPROVAL");
                    case (int)eOrderStatus.COMPLETED:
                    return TranslationManager.CurrentLanguageData.hetValueByKey("STATUS_COMPLETED");
                    case (int)eOrderStatus.CANCELED:
                    return TranslationManager.CurrentLanguageData.hetValueByKey("STATUS_CANCELED");
                    case (int)eOrderStatus.UNACCEPTABLE:
                    return TranslationManager.CurrentLanguageData.hetValueByKey("STATUS_UNACCEPTABLE");
                    // REJECTED is labelled with the STATUS_ARCHIVED key; no case uses a separate
                    // rejected key.
                    case (int)eOrderStatus.REJECTED:
                    return TranslationManager.CurrentLanguageData.hetValueByKey("STATUS_ARCHIVED");
                    case (int)eOrderStatus.WAITING_PAYMENT_CONFIRMATION:
                    return TranslationManager.CurrentLanguageData.hetValueByKey("STATUS_WAITING_PAYMENT");
                    // A Status matching none of the cases above gets the same label as
                    // WAITING_FOR_APPROVAL. GetDetailsViewModel still shows the cancel button only
                    // for the real WAITING_FOR_APPROVAL value.
                    default:
                    return TranslationManager.CurrentLanguageData.hetValueByKey("STATUS_WAITING_FOR_APPROVAL");
                }
            }
        }

        public string VideoUrl { get; set; }

        public string StarName { get; set; }
        public string PhotoUrl { get; set; }


        public string BraintreeNonce { get; set; }
        /// <summary>
        /// Example: Id 42 and Subject "Birthday" give "#42 - Birthday"; a null Subject concatenates
        /// as empty, giving "#42 - ".
        /// </summary>
        public string TopLine { get {
                return "#"+Id.ToString()+" - "+Subject;
            }
        }
        public string Title { get {
                return Subject;
            } }

        /// <summary>
        /// Joins StarName, Price and StatusLabel with Environment.NewLine; a null StarName or Price
        /// becomes an empty line rather than an error.
        /// </summary>
        public string ListItemName {
            get
            {
                return StarName + System.Environment.NewLine + Price + System.Environment.NewLine + StatusLabel;
            }
        }

        /// <summary>
        /// A new FormattedString with three new spans is built on every read; of the three span
        /// colours, only the third depends on Status.
        /// </summary>
        public FormattedString FormattedDescription
        {
            get
            {
                return new FormattedString()
                {
                    Spans = {
                        new Span
                        {
                            // Each span's text ends in a newline, so the whole description ends
                            // with a line break after the status.
                            Text = StarName + System.Environment.NewLine,
                            FontSize = 17,
                            FontAttributes = FontAttributes.Bold,
                            TextColor = Color.White
                        },
                        new Span
                        {
                            Text = Price + System.Environment.NewLine,
                            FontSize = 15,
                            FontAttributes = FontAttributes.Bold,
                            TextColor = Color.White
                        },
                        new Span
                        {
                            Text = StatusLabel + System.Environment.NewLine,
                            FontSize = 15,
                            FontAttributes = FontAttributes.None,
                            TextColor = GetStatusColor()
                        },
                    }
                };

            }
        }

        /// <summary>
        /// An order in process gets one colour and every other status gets a second colour. The same
        /// colour is passed on to the details screen.
        /// </summary>
        private Color GetStatusColor()
        {
            // Only IN_PROCCESS is tested, so PENDING_CONFIRMATION shares the in-process label text
            // yet gets ColorsHelper.Lime.
            return Status == (int)eOrderStatus.IN_PROCCESS ? ColorsHelper.Yellow : ColorsHelper.Lime;
        }

        /// <summary>
        /// Builds a separate object rather than a view over this one, so later changes to this
        /// order do not reach a details view model that was already created.
        /// </summary>
        public OrderDetailsViewModel GetDetailsViewModel()
        {
            // OrderedDate joins Time.Day, Time.Month and Time.Year with dots and no zero padding.
            // OrderType becomes the text for "ORDER_TYPE_" plus the enum name, e.g.
            // "ORDER_TYPE_None" for eOrderType.None; an undefined enum value contributes its
            // number instead. Status receives the label text, while StatusValue keeps the int.
            return new OrderDetailsViewModel()
            {
                Id = Id,
                Message = Message,
                OrderedDate = $"{Time.Day}.{Time.Month}.{Time.Year}",
                OrderType = TranslationManager.CurrentLanguageData.hetValueByKey("ORDER_TYPE_" + OrderType.ToString()),
                StarName = StarName,
                Status = StatusLabel,
                ShowPaymentButton = Status == (int)eOrderStatus.WAITING_PAYMENT_CONFIRMATION,
                ShowCancelButton = Status == (int)eOrderStatus.WAITING_FOR_APPROVAL,
                StatusValue = Status,
                VideoUrl = VideoUrl,
                PhotoUrl = PhotoUrl,
                Price = Price,
                RateRequired = RateRequired,
                StatusColor = GetStatusColor()
            };
        }
    }
}
