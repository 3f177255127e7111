CREATE TABLE `catimpuestos2_tmp`(
  `IdEmpresa` int(11) DEFAULT NULL,
  KEY `IdEmpresa` (`IdEmpresa`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4 COLLATE=utf8mb4_general_ci